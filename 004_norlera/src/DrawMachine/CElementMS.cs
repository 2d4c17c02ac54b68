/*
 * Extends the element with MicroStation handling. setElement parses the same positional string,
 * but first runs fields 1–9 through the insertion point's token replacement. It then multiplies
 * the distance fields by the current scale and turns colour and line weight into integers through
 * CMicroStation. The previous call's split string is kept, and each field from 1 to 9 is read
 * again only when its text differs from last time, so unchanged fields keep their earlier values.
 * Each call also records whether the level or line style text changed and which properties fall
 * back to defaults.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Bentley.Interop.MicroStationDGN;





namespace DrawMachine
{
    class CElementMS : CElement
    {

        /// <summary>
        /// These int fields hide the base double p7_wt and string p5_co. The two-argument base
        /// setElement still writes the hidden base fields, which this ToString does not show.
        /// </summary>
        public int p7_wt;
        public int p5_co;
        /// <summary>
        /// These are only cleared to null in this class; setElement does not fill them.
        /// </summary>
        public LineStyle p6_lc_ms;
        public Level p4_lv_ms;
       

        /// <summary>
        /// Both are set true at the start of each setElement call. They turn false when the level
        /// or line style text differs from the previous call, which always holds on the first call.
        /// </summary>
        public bool wasSame_lc;
        public bool wasSame_lv;

        /// <summary>
        /// Each call resets these to true. One turns false only when its field is present,
        /// non-empty and not DEFAULT in any letter case.
        /// </summary>
        public bool p4_lv_UseDefault;
        public bool p5_co_UseDefault;
        public bool p6_lc_UseDefault;
        public bool p7_wt_UseDefault;




        /// <summary>
        /// Raw split of the previous elementstr, null before the first call. It is taken before
        /// token replacement, while the checks below compare against the replaced fields, so a
        /// field whose tokens expand to different text is parsed again on every call.
        /// </summary>
        List<string> oldparastr = null;

        public CElementMS() : base()
        {

            p5_co = 0;
            p6_lc_ms = null;
            wasSame_lc = false;
            p4_lv_ms = null;
            wasSame_lv = false;

            p4_lv_UseDefault = true;
            p5_co_UseDefault = true;
            p6_lc_UseDefault = true;
            p7_wt_UseDefault = true;
        }

        /// <summary>
        /// Hides the base ToString with new, and prints the integer colour and weight together with
        /// each UseDefault flag.
        /// </summary>
        new public string ToString()
        {
            string stri = "Element[" + elementType + "]=\t" + this._parameterlist + "\n";
            stri += "Text=\t\t" + this.p0_text + "\n";
            stri += "Text_formatted=\t\t" + this.p0_text_formatted + "\n";
            stri += "dR,dH,dZ=\t" + this.p1_dr.ToString() + "," + this.p2_dh.ToString() + "," + this.p3_dz.ToString() + "\n";
            stri += "LV=\t\t" + this.p4_lv + " UseDefault:" + this.p4_lv_UseDefault.ToString() + "\n";
            stri += "CO=\t\t" + this.p5_co.ToString() + " UseDefault:" + this.p5_co_UseDefault.ToString() + "\n";
            stri += "LC=\t\t" + this.p6_lc + " UseDefault:" + this.p6_lc_UseDefault.ToString() + "\n";

            stri += "WT=\t\t" + this.p7_wt.ToString() + " UseDefault:" + this.p7_wt_UseDefault.ToString() + "\n";
            stri += "ASTX=\t\t" + this.p8_astx.ToString() + "\n";
            stri += "AA=\t\t" + this.p9_aa.ToString() + "\n";
            if (p10_opt != null)
            {
                for (int i = 0; i < p10_opt.Length; i++)
                {
                    stri += "Opt[" + i.ToString() + "]=\t\t" + p10_opt[i] + "\n";
                }
            }

            return stri;
        }

        public void setElement(String elementstr, string elementType, CIpoint ip, string iniparameter, string iniadditionalText, DateTime inidatetime, string datetimeformat, double scaleCurrent)
        {
            this._parameterlist = elementstr;
            this.elementType = elementType;
            this.p10_opt = null;

            List<string> strvals = new List<string>(elementstr.Split(';'));
            // Token replacement covers only fields 1 to 9: the count is capped at 10 and the loop
            // starts at 1. Option fields are left untouched, and field 0 is handled by the two
            // calls below.
            int count_strs = Enumerable.Count(strvals);
            if(strvals.Count > 10) count_strs = 10;


            for (int i = 1; i < count_strs; i++)
            {
                strvals[i] = ip.ReplaceTokens(strvals[i], iniparameter, iniadditionalText, inidatetime, false, datetimeformat);
            }
            this.wasSame_lc = true;
            this.wasSame_lv = true;

            this.p4_lv_UseDefault = true;
            this.p5_co_UseDefault = true;
            this.p6_lc_UseDefault = true;
            this.p7_wt_UseDefault = true;
            if (strvals.Count > 0)
            {
                // The text is replaced twice from the raw field. The fifth argument is false for
                // p0_text and true for p0_text_formatted.
                this.p0_text = ip.ReplaceTokens(strvals[0], iniparameter, iniadditionalText, inidatetime, false, datetimeformat);
                this.p0_text_formatted = ip.ReplaceTokens(strvals[0], iniparameter, iniadditionalText, inidatetime, true, datetimeformat);
                if (strvals[0] != "") this.p0_set = true;
            }

            if (strvals.Count > 1)
            {
                // This step is skipped when the text equals the previous call's. The field then
                // keeps the value scaled by the earlier scaleCurrent, even if scaleCurrent has
                // changed. Example: "2" at scale 0.5 gives 1.0.
                if (this.oldparastr == null || this.oldparastr.Count <= 1 || this.oldparastr[1] != strvals[1])
                {
                    double.TryParse(strvals[1].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out this.p1_dr);
                    this.p1_dr = this.p1_dr * scaleCurrent;

                    if (strvals[1] != "") this.p1_set = true;
                }
            }

            if (strvals.Count > 2)
            {
                if (this.oldparastr == null || this.oldparastr.Count <= 2 || this.oldparastr[2] != strvals[2])
                {
                    double.TryParse(strvals[2].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out this.p2_dh);
                    this.p2_dh = this.p2_dh * scaleCurrent;
                    if (strvals[2] != "") this.p2_set = true;
                }
            }

            if (strvals.Count > 3)
            {
                if (this.oldparastr == null || this.oldparastr.Count <= 3 || this.oldparastr[3] != strvals[3])
                {
                    double.TryParse(strvals[3].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out this.p3_dz);
                    this.p3_dz = this.p3_dz * scaleCurrent;
                    if (strvals[3] != "") this.p3_set = true;
                }
            }

            #region LV
            if (strvals.Count > 4)
            {
                // An empty field or DEFAULT only sets the default flag. The level text is still
                // stored when it changed.
                if (strvals[4] == "" || strvals[4].ToUpper() == "DEFAULT")
                {

                    this.p4_lv_UseDefault = true;
                }
                else
                {
                    this.p4_lv_UseDefault = false;
                }
                if (this.oldparastr == null || this.oldparastr.Count <= 4 || this.oldparastr[4] != strvals[4])
                {

                    this.p4_lv = strvals[4];
                    this.wasSame_lv = false;

                    if (strvals[4] != "") this.p4_set = true;
                }
            }
            #endregion

            #region Color
            if (strvals.Count > 5)
            {
                if (strvals[5] == "" || strvals[5].ToUpper() == "DEFAULT")
                {

                    this.p5_co_UseDefault = true;
                }
                else
                {
                    this.p5_co_UseDefault = false;
                }
                if (this.oldparastr == null || this.oldparastr.Count <= 5 || this.oldparastr[5] != strvals[5])
                {
                    // The colour number, like the weight below, is evaluated only when the text
                    // changed, while the UseDefault flag above is decided on every call.
                    this.p5_co = CMicroStation.GetMSColor(strvals[5]);
                    if (strvals[5] != "") this.p5_set = true;
                }
            }
            #endregion

            #region LC
            if (strvals.Count > 6)
            {
                if (strvals[6] == "" || strvals[6].ToUpper() == "DEFAULT")
                {
                    this.p6_lc_UseDefault = true;
                }
                else
                {
                    this.p6_lc_UseDefault = false;
                }
                if (this.oldparastr == null || this.oldparastr.Count <= 6 || this.oldparastr[6] != strvals[6])
                {
                    this.p6_lc = strvals[6];
                    this.wasSame_lc = false;
                    if (strvals[6] != "") this.p6_set = true;
                }
            }
            #endregion

            #region LW
            if (strvals.Count > 7)
            {
                if (strvals[7] == "" || strvals[7].ToUpper() == "DEFAULT")
                {
                    this.p7_wt_UseDefault = true;
                }
                else
                {
                    this.p7_wt_UseDefault = false;
                }
                if (this.oldparastr == null || this.oldparastr.Count <= 7 || this.oldparastr[7] != strvals[7])
                {
                    this.p7_wt = CMicroStation.getMSLineWeight(strvals[7]);
                    if (strvals[7] != "") this.p7_set = true;
                }
            }
            #endregion

            if (strvals.Count > 8)
            {
                if (this.oldparastr == null || this.oldparastr.Count <= 8 || this.oldparastr[8] != strvals[8])
                {
                    double.TryParse(strvals[8].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out this.p8_astx);
                    this.p8_astx *= scaleCurrent;
                    // Zero falls back to 1.0 after scaling. An empty or unparsable field therefore
                    // yields 1.0, as does a scale of 0. Example: "4" at scale 0.25 also gives 1.0.
                    if (this.p8_astx == 0.0) this.p8_astx = 1.0;

                    if (strvals[8] != "") this.p8_set = true;
                }
            }

            if (strvals.Count > 9)
            {
                if (this.oldparastr == null || this.oldparastr.Count <= 9 || this.oldparastr[9] != strvals[9])
                {
                    // Unlike fields 1–3 and 8, this number is not multiplied by scaleCurrent.
                    double.TryParse(strvals[9].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out this.p9_aa);
                    if (strvals[9] != "") this.p9_set = true;
                }
            }

            if (strvals.Count > 10)
            {
                // Option fields are rebuilt on every call and are not compared with the previous
                // string. p10_opt was set to null at the start, so fewer than eleven fields leave
                // it null.
                this.p10_opt = new string[strvals.Count - 10];
                for (int i = 0; i < strvals.Count - 10; i++)
                {
                    if (strvals[i + 10] != "") this.p10_opt[i] = strvals[i + 10];
                }
            }
            // Saved after every field is read, so the next call compares against this call's
            // string.
            this.oldparastr = new List<string>(elementstr.Split(';'));
        }
    }
}
