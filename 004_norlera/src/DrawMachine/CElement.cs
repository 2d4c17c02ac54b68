/*
 * Holds one drawing element's parameters, parsed from a semicolon-separated string. setElement
 * reads the fields by position: field 0 is text run through VariableManager expansion, fields 1–3
 * and 7–9 are numbers, fields 4–6 stay as text, and every field from position 10 on goes into the
 * option array. Each field has a companion _set flag that marks a non-empty entry. The constructor
 * gives every value an empty or zero start, and ToString lists the current values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;


namespace DrawMachine
{
    class CElement
    {
        /// <summary>
        /// Keeps the raw, unsplit string last given to setElement.
        /// </summary>
        public string _parameterlist;
        //Parameter
        public string elementType;
        public string p0_text;
        public string p0_text_formatted;
        /// <summary>
        /// In this class the _set flags are only ever set to true and never cleared, so a flag
        /// stays true on later setElement calls even when that field is empty or missing.
        /// </summary>
        public bool p0_set;

        public double p1_dr;
        public bool p1_set;
        public double p2_dh;
        public bool p2_set;
        public double p3_dz;
        public bool p3_set;
        public string p4_lv;
        public bool p4_set;
        public string p5_co;
        public bool p5_set;
        public string p6_lc;
        public bool p6_set;
        public double p7_wt;
        public bool p7_set;
        public double p8_astx;
        public bool p8_set;
        public double p9_aa;
        public bool p9_set;
        /// <summary>
        /// Holds the fields from position 10 on. It is null until a string with more than ten
        /// fields is parsed, and empty entries stay null inside the array.
        /// </summary>
        public string[] p10_opt;

        /// <summary>
        /// Declared without override, so it does not replace object.ToString: a call through an
        /// object reference still gets the default text. The _set flags are not printed.
        /// </summary>
        public string ToString()
        {
            string stri = "Element["+ elementType + "]=\t" + this._parameterlist + "\n";
            stri += "Text=\t\t" + this.p0_text + "\n";
            stri += "Text_formatted=\t\t" + this.p0_text_formatted + "\n";
            stri += "dR,dH,dZ=\t" + this.p1_dr.ToString() + "," + this.p2_dh.ToString() + "," + this.p3_dz.ToString() + "\n";
            stri += "LV=\t\t" + this.p4_lv + "\n";
            stri += "CO=\t\t" + this.p5_co + "\n";
            stri += "LC=\t\t" + this.p6_lc + "\n";
            stri += "WT=\t\t" + this.p7_wt.ToString() + "\n";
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

        public CElement()
        {
            _parameterlist = "";
            //Parameter
            elementType = "";
            p0_text = "";
            p0_text_formatted = "";

            p1_dr = 0.0;
            p2_dh = 0.0;
            p3_dz = 0.0;
            p4_lv = "";
            p5_co = "";
            p6_lc = "";
            p7_wt = 0.0;
            p8_astx = 0.0;
            p9_aa = 0.0;

            p10_opt = null;

        }

        public void setElement(String elementstr, string elementType)
        {
            this._parameterlist = elementstr;
            this.elementType = elementType;
            this.p10_opt = null;

            // Split keeps empty entries, so "a;;b" gives three fields. A missing value therefore
            // reads as empty instead of shifting the later fields.
            List<string> strvals = new List<string>(elementstr.Split(';'));


            if (strvals.Count > 0)
            {
                // The text goes through ExpandString first and then ExpandTokensInString on that
                // result. The formatted copy starts as the same string.
                this.p0_text = calmeno.Utilities.VariableManager.ExpandString(strvals[0]);
                this.p0_text = calmeno.Utilities.VariableManager.ExpandTokensInString(this.p0_text);
                this.p0_text_formatted = this.p0_text;
                if (strvals[0] != "") this.p0_set = true;
            }

            if (strvals.Count > 1)
            {
                // Commas become dots, so "1,5" and "1.5" both parse as 1.5 under the invariant
                // culture. When parsing fails, including on an empty field, TryParse writes 0 into
                // the field.
                double.TryParse(strvals[1].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out this.p1_dr);
                if (strvals[1] != "") p1_set = true;
            }

            if (strvals.Count > 2)
            {
                double.TryParse(strvals[2].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out this.p2_dh);
                if (strvals[2] != "") p2_set = true;
            }

            if (strvals.Count > 3)
            {
                double.TryParse(strvals[3].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out this.p3_dz);
                if (strvals[3] != "") p3_set = true;
            }

            if (strvals.Count > 4)
            {
                this.p4_lv = strvals[4];
                if (strvals[4] != "") p4_set = true;
            }

            if (strvals.Count > 5)
            {
                this.p5_co = strvals[5];
                if (strvals[5] != "") p5_set = true;
            }

            if (strvals.Count > 6)
            {
                this.p6_lc = strvals[6];
                if (strvals[6] != "") p6_set = true;
            }

            if (strvals.Count > 7)
            {
                double.TryParse(strvals[7].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out this.p7_wt);
                if (strvals[7] != "") p7_set = true;
            }

            if (strvals.Count > 8)
            {
                double.TryParse(strvals[8].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out this.p8_astx);
                if (strvals[8] != "") p8_set = true;
            }

            if (strvals.Count > 9)
            {
                double.TryParse(strvals[9].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out this.p9_aa);
                if (strvals[9] != "") p9_set = true;
            }

            // Example: eleven fields give an option array of length one, holding field 10.
            if (strvals.Count > 10)
            {
                this.p10_opt = new string[strvals.Count - 10];
                for (int i = 0; i < strvals.Count - 10; i++)
                {
                    if (strvals[i + 10] != "") this.p10_opt[i] = strvals[i + 10];
                }
            }
        }
    }
}
