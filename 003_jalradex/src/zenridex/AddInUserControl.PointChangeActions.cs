/*
 * Applies one chosen action to the tag elements attached to a list of MicroStation point elements,
 * and returns the problems it met as text. For each point it checks that the point element still
 * exists. It then publishes the point's lettered tag values and each tag's position, rotation and
 * origins as configuration variables, which a value with $( ) can expand. Finally it runs the
 * action on every tag whose definition name is in the tab-separated field list. Failures are
 * appended to a returned string, while per-point notes are written back into the list entry's
 * actionResult; the named-group helpers return null on any exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bentley.Interop.MicroStationDGN;
using Bentley.MicroStation;
using Bentley.MicroStation.WinForms;
using Bentley.Windowing;

using Application = Bentley.Interop.MicroStationDGN.Application;

using zenridex.Settings;

namespace zenridex
{
    public partial class AddInUserControl : UserControl
    {
        #region Punkte ändern

        /// <summary>
        /// fields is a tab-separated list of tag names, matched case-insensitively; action must
        /// equal one of the case labels exactly, and any other text changes nothing but still
        /// rewrites the matched tag. parameter is tab-separated: p[0] is the value, p[1] a "TRUE"
        /// flag whose meaning depends on the action, and p[2] a second text. Actions that read p[1]
        /// need at least two parts and those that read p[2] need three. The result is the
        /// concatenated error text, empty when nothing was reported.
        /// </summary>
        string Punkte_Aendern(string fields, string action, string parameter, ref List<jalradex.ipunktElement> points)
        {
            // The COM application supplies the active level, color and text style and creates the
            // new text and line elements.
            Application app = zenridex.ComApp;
            string[] p = parameter.Split('\t');
            // Holds an offset parsed from p[0] and is then replaced by the absolute target
            // position; "Linie zu Sachdatenelement zeichnen" reuses it as the line's end point.
            Point3d tuvMove = new Point3d();
            // Set to the current tag's position for rotation, but the scaling case overwrites it
            // with the X/Y/Z scale factors.
            Point3d WinkelPoint = new Point3d();
            // Origin of the point element, the pivot when p[1] is TRUE in the rotation cases and
            // the start of drawn lines.
            Point3d BasisPoint = new Point3d();
            // m is the running vertical offset for stacking tags in "verschieben mit Abstand zum
            // Punkt" and is reset for every point.
            double wink = 0, rot = 0, m = 0;
            // Set once from the Yes/No dialog; when true, p[0] is incremented after each N tag so
            // consecutive points get consecutive numbers.
            bool schleupnum = false;
            string last="";
            string akRef;
            bool startTextRot;
            // Makes sure the numbering dialog is shown at most once per call, even if the user
            // answers No.
            bool first = false;

            // Collects error messages; the caller gets them in the return value.
            string fehlerAusgabe = "";

            // ali also drives the progress prompt, and entries are replaced at this index when a
            // note is added to actionResult.
            for (int ali = 0; ali < points.Count; ali++)
            {
                #region wegen neuer Punktnummer

                jalradex.ipunktElement p1 = points[ali];
                try
                {
                    // A missing point element, or an exception while looking it up, stops the
                    // whole loop with break. Points after it are not processed, while earlier
                    // points keep their changes.
                    if (jalradex.ipunktGetElement(p1) == null)
                    {
                        fehlerAusgabe += "Punktelement von Punkt " + points[ali].data.N + " nicht mehr vorhanden;";
                        break;
                    }
                }
                catch (Exception e)
                {
                    fehlerAusgabe += "Punktelement von Punkt " + points[ali].data.N + " nicht mehr vorhanden;";
                    break;
                }

                #endregion

                #region Variablen für die Attribute auf Konfigurationsvariablen mit dem Punktnamen + buchstabe

                // Character codes 65 to 90 are the letters A to Z. For each letter that exists as
                // a tag on the point, its value is stored as configuration variable _A … _Z, so a
                // p[0] containing $( ) can refer to the point's own attributes.
                for (int i = 65; i < 91; i++)
                {
                    char ic = (char)i;
                    string cc = ic.ToString();

                    TagElement te = jalradex.pointGetTagElementValue(ref p1, cc);
                    if (te != null)
                    {
                        string addKonfigVar = te.Value.ToString();
                        peldabex.Workspace_AddConfigurationVariable("_" + cc, addKonfigVar);
                    }
                }

                #endregion

                // The line stacking offset starts at zero for every point, so stacked tags are
                // placed relative to their own point only.
                m = 0;
                // The tag array is read once per point; the default-attributes case ends this loop
                // by moving ii to its length.
                TagElement[] tes = p1.tagElementeAktuell;
                for (int ii = 0; ii < tes.Count(); ii++)
                {
                    TagElement te = tes[ii];
                    #region wegen neuer Punktnummer
                    // Looking the tag up again by its ID shows whether it still exists. An
                    // exception breaks only the tag loop, so the next point is still processed.
                    try
                    {
                        ModelReference mr = te.ModelReference;
                        long i = te.ID;
                        Element e2 = mr.GetElementByID(ref i);
                        // bei neuer Punktnummer ist das Sachdatenelement nicht mehr vorhanden
                    }
                    catch (Exception e)
                    {
                        fehlerAusgabe += "Sachdatenelement von Punkt " + points[ali].data.N + " nicht mehr vorhanden;";
                        break;
                    }

                    #endregion

                    NamedGroupElement nge = null;
                    // The point's named group is only looked up when the profile uses named
                    // groups; it later receives the created text or line.
                    if (global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups)
                    {
                        nge = elementGetElementNamedGroup(points[ali].element, points[ali].data.N);
                    }

                    // rot is in radians and is published in degrees as _W, for example π/2 becomes
                    // 90.
                    rot = peldabex.Element_RotZ((Element)te);
                    WinkelPoint = te.GetPosition();
                    BasisPoint = peldabex.Element_Origin(points[ali].element);

                    // _R, _H and _Z hold the tag position, each formatted with the format of the
                    // field name passed to formatieren.
                    peldabex.Workspace_AddConfigurationVariable("_R", te.GetPosition().X.formatieren("R"));
                    peldabex.Workspace_AddConfigurationVariable("_H", te.GetPosition().Y.formatieren("H"));
                    peldabex.Workspace_AddConfigurationVariable("_Z", te.GetPosition().Z.formatieren("Z"));
                    peldabex.Workspace_AddConfigurationVariable("_W", (rot * 180 / Math.PI).formatieren("W"));

                    // Tag origin, offset, definition name and the origin of the element carrying
                    // the tag are also published for use in expressions.
                    peldabex.Workspace_AddConfigurationVariable("_TAG_ORIGIN_X", te.AsTagElement().Origin.X.formatieren("X"));
                    peldabex.Workspace_AddConfigurationVariable("_TAG_ORIGIN_Y", te.AsTagElement().Origin.Y.formatieren("Y"));
                    peldabex.Workspace_AddConfigurationVariable("_TAG_ORIGIN_Z", te.AsTagElement().Origin.Z.formatieren("Z"));
                    peldabex.Workspace_AddConfigurationVariable("_TAG_OFFSET_X", te.AsTagElement().Offset.X.formatieren("X"));
                    peldabex.Workspace_AddConfigurationVariable("_TAG_OFFSET_Y", te.AsTagElement().Offset.Y.formatieren("Y"));
                    peldabex.Workspace_AddConfigurationVariable("_TAG_OFFSET_Z", te.AsTagElement().Offset.Z.formatieren("Z"));
                    peldabex.Workspace_AddConfigurationVariable("_TAG_NAME", te.TagDefinitionName);
                    peldabex.Workspace_AddConfigurationVariable("_TAG_PARENT_ORIGIN_X", peldabex.Element_Origin(te.BaseElement).X.formatieren("X"));
                    peldabex.Workspace_AddConfigurationVariable("_TAG_PARENT_ORIGIN_Y", peldabex.Element_Origin(te.BaseElement).Y.formatieren("Y"));
                    peldabex.Workspace_AddConfigurationVariable("_TAG_PARENT_ORIGIN_Z", peldabex.Element_Origin(te.BaseElement).Z.formatieren("Z"));

                    string akName = te.AsTagElement().TagDefinitionName.ToUpper();

                    // Both sides are wrapped in tabs so only whole names match: fields "r\tN"
                    // becomes "\tR\tN\t", which matches tag N but not a tag named NR.
                    if (("\t" + fields.ToUpper() + "\t").Contains("\t" + akName + "\t"))
                    {
                        switch (action)
                        {
                            #region sichtbar setzen

                            case "sichtbar":
                                te.IsHidden = false;
                                break;

                            #endregion

                            #region unsichtbar setzen

                            case "unsichtbar":
                                te.IsHidden = true;
                                break;

                            #endregion

                            #region auf aktuelle Ebene setzen

                            case "auf aktuelle Ebene":
                                // Only the level is changed here; the rewrite after the switch
                                // stores it.
                                te.Level = app.ActiveSettings.Level;
                                break;

                            #endregion

                            #region auf aktuelle Farbe setzen

                            case "auf aktuelle Farbe":
                                te.Color = app.ActiveSettings.Color;
                                break;

                            #endregion

                            #region auf aktuelle Texteigenschaften setzen

                            // All listed text properties are taken from the active text style.
                            // Slant is switched on only when the active slant angle is not zero,
                            // otherwise flag and angle are both cleared.
                            case "auf aktuelle Texteigenschaften":
                                te.AsTagElement().Height = app.ActiveSettings.TextStyle.Height;
                                te.AsTagElement().Width = app.ActiveSettings.TextStyle.Width;
                                te.AsTagElement().Justification = app.ActiveSettings.TextStyle.Justification;
                                te.AsTagElement().Font = app.ActiveSettings.TextStyle.Font;
                                te.AsTagElement().IsUnderlined = app.ActiveSettings.TextStyle.IsUnderlined;
                                te.AsTagElement().InterCharacterSpacing = app.ActiveSettings.TextStyle.InterCharacterSpacing;
                                if (app.ActiveSettings.TextStyle.Slant != 0)
                                {
                                    te.AsTagElement().Slant = true;
                                    te.AsTagElement().SlantValue = app.ActiveSettings.TextStyle.Slant;
                                }
                                else
                                {
                                    te.AsTagElement().Slant = false;
                                    te.AsTagElement().SlantValue = 0;
                                }
                                break;

                            #endregion

                            #region Text kopieren

                            case "zu Text kopieren":
                                // Wenn TagElement versteckt ist, ist keine Textposition ermittelbar, deshalb wird es kurzzeitig sichtbar gesetzt
                                bool wasHidden = te.IsHidden;
                                te.IsHidden = false;
                                te.Rewrite();

                                // The position is read after the rewrite, while the tag is
                                // visible.
                                Point3d pos = te.GetPosition();
                                string copy = "";
                                string akKopie = "";
                                Element te1 = null;
                                // Numeric tags are formatted by field name, an empty value stays
                                // empty, character fields R, H, Z and W are formatted too, and all
                                // other character values are copied unchanged.
                                if (peldabex.TagFieldType((Element)te) == MsdTagType.msdTagTypeDouble)
                                {
                                    copy = te.AsTagElement().Value.formatieren(akName);
                                }
                                else if (te.AsTagElement().Value == "")
                                {
                                    copy = "";
                                }
                                else if (akName == "R" || akName == "H" || akName == "Z" || akName == "W")
                                {
                                    copy = te.AsTagElement().Value.formatieren(akName);
                                }
                                else
                                {
                                    copy = (string)te.AsTagElement().Value;
                                }                                

                                // hier müssen wir wohl noch zusätzlich die ActivGraphicGroup des Punktes holen und zuweisen.
                                int ag = points[ali].element.GraphicGroup;
                                // When the point has no graphic group, a new group number is
                                // requested. It is stored on the point so that the point and the
                                // copied text end up in the same group.
                                if (ag == 0)
                                {
                                    ag = app.UpdateGraphicGroupNumber();
                                }
                                points[ali].element.GraphicGroup = ag;
                                points[ali].element.Rewrite();

                                // The text from textBox_New is put in front of the copied value;
                                // when both are empty no text element is created.
                                akKopie = textBox_New.Text + copy;
                                if (akKopie != "")
                                {
                                    // With p[1] TRUE the text is created without a template and
                                    // gets the active text style below; otherwise the tag serves
                                    // as template and its own height, width, font, justification
                                    // and slant are copied.
                                    if (p[1] == "TRUE")
                                    {
                                        te1 = (Element)app.CreateTextElement1(null, akKopie, pos, te.Rotation);
                                    }
                                    else
                                    {
                                        te1 = (Element)app.CreateTextElement1((Element)te, akKopie, pos, te.Rotation);
                                    }
                                    // The tag gets back its original visibility once the copy is
                                    // created.
                                    te.IsHidden = wasHidden;
                                    te.Rewrite();
                                    // Setting the group before the element is added may fail; the
                                    // error is ignored because the group is set again after
                                    // adding.
                                    try
                                    {
                                        te1.GraphicGroup = ag;
                                        te1.Rewrite();
                                    }
                                    catch
                                    { }
                                    // The text is only added when the active model is writable; in
                                    // a read-only model nothing is added.
                                    if (!peldabex.ActiveModelReference().IsReadOnly)
                                    {
                                        peldabex.ActiveModelReference().AddElement(te1);
                                        if (p[1] == "TRUE")
                                        {
                                            te1.AsTextElement().TextStyle.Height = app.ActiveSettings.TextStyle.Height;
                                            te1.AsTextElement().TextStyle.Width = app.ActiveSettings.TextStyle.Width;
                                            te1.AsTextElement().TextStyle.Font = app.ActiveSettings.TextStyle.Font;
                                            te1.AsTextElement().TextStyle.Justification = app.ActiveSettings.TextStyle.Justification;
                                            te1.AsTextElement().TextStyle.Slant = app.ActiveSettings.TextStyle.Slant;
                                        }
                                        else
                                        {
                                            te1.AsTextElement().TextStyle.Height = te.AsTagElement().Height;
                                            te1.AsTextElement().TextStyle.Width = te.AsTagElement().Width;
                                            te1.AsTextElement().TextStyle.Font = te.AsTagElement().Font;
                                            te1.AsTextElement().TextStyle.Justification = te.AsTagElement().Justification;
                                            te1.AsTextElement().TextStyle.Slant = te.AsTagElement().SlantValue;
                                        }
                                        te1.GraphicGroup = ag;
                                        te1.Rewrite();
                                        // The copy joins the point's named group so it belongs
                                        // with the point.
                                        if (nge != null)
                                        {
                                            nge.AddMember(te1);
                                            nge.Rewrite();
                                        }
                                    }
                                }
                                break;

                            #endregion

                            #region Wert ändern

                            case "Wert ändern":
                                #region Nachfrage bei Punktnummer wegen Punktlochung

                                // The question is asked only for the N tag, only when more than
                                // one point is processed, and only once per call.
                                if (akName == "N" && !schleupnum && (points.Count > 1) && !first)
                                {
                                    schleupnum = MessageBox.Show("Sollen die Punkte hochgezählt werden?\nJa=hochzählen\nNEIN=es entstehen ggf. doppelte Punkte", ProgramData.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes ? true : false;
                                    first = true;
                                }

                                #endregion

                                // A value containing $( is expanded with the variables set above,
                                // and backslashes become forward slashes.
                                string zP = p[0];
                                if (p[0].Contains("$("))
                                {
                                    zP = peldabex.Workspace_ExpandConfigurationVariable(p[0]).Replace('\\', '/');
                                }
                                string fe = "";
                                // With p[1] TRUE the value goes through rechnen and is formatted
                                // by field name; a non-empty fe means the result is not written.
                                if (p.Length > 0 && p[1] == "TRUE")
                                {
                                    zP = rechnen(zP, out fe).formatieren(akName);
                                }
                                #region wenn benannte Gruppen aktiv, Änderung nachvollziehen

                                // When the number N changes, the named group carrying the old
                                // number is renamed to the new one. If a group with the new name
                                // exists already, only a note goes into actionResult and the tag
                                // value is still written.
                                if (fe == "" && global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups && akName == "N")
                                {
                                    NamedGroupElement ngN = GetNamedGroup(te.AsTagElement().Value.ToString(),te.ModelReference);
                                    if (ngN != null)
                                    {
                                        if (GetNamedGroup(zP, te.ModelReference) != null)
                                        {
                                            // The entry is read, its actionResult extended and
                                            // written back at the same index.
                                            jalradex.ipunktElement ipE = points[ali];
                                            ipE.actionResult = ipE.actionResult + ",benannte Gruppe war schon vorhanden";
                                            points.RemoveAt(ali);
                                            points.Insert(ali, ipE);
                                        }
                                        else
                                        {
                                            ngN.Name = zP;
                                            ngN.Rewrite();
                                        }
                                    }
                                }

                                #endregion

                                // Character tags get the text, numeric tags the value converted
                                // with cc_ToDouble.
                                if (fe == "")
                                {
                                    if (peldabex.TagFieldType((Element)te) == MsdTagType.msdTagTypeCharacter)
                                    {
                                        if (p[1] == "TRUE")
                                        {
                                            te.Value = zP.formatieren(akName);
                                        }
                                        else
                                        {
                                            te.Value = zP;
                                        }
                                    }
                                    else
                                    {
                                        if (p[1] == "TRUE")
                                        {
                                            te.Value = (zP.formatieren(akName)).cc_ToDouble();
                                        }
                                        else
                                        {
                                            te.Value = zP.cc_ToDouble();
                                        }
                                    }
                                }
                                else
                                {
                                    jalradex.ipunktElement ipE = points[ali];
                                    ipE.actionResult = ipE.actionResult + "," + fe;
                                    points.RemoveAt(ali);
                                    points.Insert(ali, ipE);
                                }

                                // p[0] lives for the whole call, so incrementing it gives the next
                                // point the next number, for example 100 then 101.
                                if (akName == "N")
                                {
                                    if (schleupnum)
                                    {
                                        p[0] = Punkt_INC(p[0]);
                                    }
                                }

                                break;

                            #endregion

                            #region drehen um Winkel

                            case "drehen UM Winkel":
                                #region auf Anschriftspunkt drehen

                                // p[0] is an angle in degrees converted to radians, for example 90
                                // becomes π/2. With p[1] TRUE the pivot is the point origin,
                                // otherwise the tag position.
                                bool EigenP = p[1] == "TRUE";
                                wink = p[0].cc_ToDouble() / 180 * Math.PI;

                                if (EigenP)
                                    jalradex.elementRotate(te, wink, BasisPoint, false);
                                else
                                    jalradex.elementRotate(te, wink, WinkelPoint, false);

                                #endregion

                                break;

                            #endregion

                            #region auf Winkel drehen

                            case "drehen AUF Winkel":
                                #region auf Anschriftspunkt drehen

                                // The current rotation is first undone by rotating by its
                                // negative, then the tag is rotated by the target angle, so the
                                // result is the absolute angle p[0].
                                bool EigenP2 = p[1] == "TRUE";
                                wink = peldabex.Element_RotZ((Element)te);
                                if (wink != 0)
                                {
                                    if (EigenP2)
                                    {
                                        jalradex.elementRotate(te, -wink, BasisPoint, false);
                                    }
                                    else
                                    {
                                        jalradex.elementRotate(te, -wink, WinkelPoint, false);
                                    }
                                }
                                wink = p[0].cc_ToDouble() / 180 * Math.PI;
                                if (EigenP2)
                                {
                                    jalradex.elementRotate(te, wink, BasisPoint, false);
                                }
                                else
                                {
                                    // Without p[1] the second rotation uses the tag position read
                                    // again after the first rotation, not WinkelPoint.
                                    jalradex.elementRotate(te, wink, jalradex.TagGetPosition(te), false);
                                }
                                #endregion

                                break;

                            #endregion

                            #region Anschriftspunkt verschieben

                            case "verschieben zum Punkt":
                                // Places the tag exactly on the point origin.
                                te.SetPosition(peldabex.Element_Origin(p1.element));
                                break;

                            #endregion

                            #region Anschriftspunkt verschieben

                            // With p[1] true, each tag with a non-empty value moves m down by its
                            // text height plus the active line spacing before it is placed. For
                            // height 2 and spacing 0.5 the first non-empty tag gets Y offset -2.5,
                            // the second -5.0. With p[1] false m is reset to 0.
                            case "verschieben mit Abstand zum Punkt":
                                // Berechnung des Zeilenabstands
                                last = te.AsTagElement().Value.ToString();
                                bool neueZeile = p[1].isTrueFalse();
                                if (neueZeile)
                                {
                                    if (last != "")
                                    {
                                        m = m - te.AsTagElement().Height - peldabex.ActiveLineSpace;
                                    }
                                }
                                else
                                {
                                    m = 0;
                                }

                                tuvMove.X = 0; tuvMove.Y = 0; tuvMove.Z = 0;
                                // p[0] is "dx,dy,dz" and missing parts stay 0, so "1,2" gives
                                // (1,2,0); the offset is added to the point origin.
                                string[] v1 = p[0].Split(',');
                                if (v1.Count() > 0)
                                {
                                    tuvMove.X = v1[0].cc_ToDouble();
                                }
                                if (v1.Count() > 1)
                                {
                                    tuvMove.Y = v1[1].cc_ToDouble();
                                }
                                if (v1.Count() > 2)
                                {
                                    tuvMove.Z = v1[2].cc_ToDouble();
                                }
                                if (neueZeile)
                                {
                                    tuvMove.Y = tuvMove.Y + m;
                                }
                                tuvMove = peldabex.Element_Origin(p1.element).Add(tuvMove);
                                te.SetPosition(tuvMove);
                                break;

                            #endregion

                            #region Anschriftspunkt verschieben

                            case "verschieben um Abstand":
                                // Like the case above but without line stacking: the tag goes to
                                // the point origin plus the parsed offset.
                                tuvMove.X = 0; tuvMove.Y = 0; tuvMove.Z = 0;
                                string[] v = p[0].Split(',');
                                if (v.Count() > 0)
                                {
                                    tuvMove.X = v[0].cc_ToDouble();
                                }
                                if (v.Count() > 1)
                                {
                                    tuvMove.Y = v[1].cc_ToDouble();
                                }
                                if (v.Count() > 2)
                                {
                                    tuvMove.Z = v[2].cc_ToDouble();
                                }
                                tuvMove = peldabex.Element_Origin(p1.element).Add(tuvMove);
                                te.SetPosition(tuvMove);
                                break;

                            #endregion

                            #region skalieren

                            // One value scales all axes alike, for example "2" gives (2,2,2). An
                            // empty or zero single value is reported and replaced by 1. With
                            // several parts missing axes stay 1, so "2,3" gives (2,3,1), and zeros
                            // there are not checked.
                            case "skalieren um Faktor":
                                tuvMove.X = 0; tuvMove.Y = 0; tuvMove.Z = 0;
                                WinkelPoint.X = 1; WinkelPoint.Y = 1; WinkelPoint.Z = 1;
                                string[] v3 = p[0].Split(',');
                                if (v3.Count() == 1)
                                {
                                    if (v3[0] == "")
                                    {
                                        fehlerAusgabe += "Skalierung OHNE Wert nicht nöglich;";
                                        v3[0] = "1";
                                    }
                                    WinkelPoint.X = v3[0].cc_ToDouble();
                                    if (WinkelPoint.X == 0)
                                    {
                                        fehlerAusgabe += "Skalierung X mit Wert 0 nicht nöglich;";
                                        WinkelPoint.X = 1;
                                    }
                                    WinkelPoint.Y = WinkelPoint.X;
                                    WinkelPoint.Z = WinkelPoint.X;
                                }
                                else
                                {
                                    if (v3.Count() > 0)
                                    {
                                        WinkelPoint.X = v3[0].cc_ToDouble();
                                    }
                                    if (v3.Count() > 1)
                                    {
                                        WinkelPoint.Y = v3[1].cc_ToDouble();
                                    }
                                    if (v3.Count() > 2)
                                    {
                                        WinkelPoint.Z = v3[2].cc_ToDouble();
                                    }
                                }

                                wink = 0;
                                // The tag is scaled about its own origin, with rotation 0 and no
                                // move.
                                jalradex.elementScaleRotateAndMove(te, wink, peldabex.Element_Origin((Element)te), tuvMove, WinkelPoint, false);
                                break;

                            #endregion

                            #region Wert aus anderem Feld übernehmen

                            case "Wert aus anderem Feld übernehmen":
                                // p[2] names the field whose tag, taken from the same point, is
                                // handed to pointSetTagElement for the current field.
                                if (p[2] != "")
                                {
                                    TagElement te2 = jalradex.pointGetTagElementValue(ref p1, p[2]);
                                    jalradex.pointSetTagElement(ref p1, akName, te2);
                                }
                                else
                                {
                                    fehlerAusgabe += "Feldname zur Übernahme des Wertes nicht angegeben;";
                                }
                                break;

                            #endregion

                            #region Wert ersetzen

                            case "Wert suchen ersetzen":
                                last = te.AsTagElement().Value.ToString();
                                string ff = p[2];
                                // Surrounding double quotes are removed from the replacement, so
                                // "\"a b\"" becomes a b and leading or trailing spaces can be
                                // given.
                                if (ff.Length > 1 && ff.Substring(0, 1) == "\"" && ff.Substring(ff.Length - 1, 1) == "\"")
                                {
                                    ff = ff.Substring(1, ff.Length - 2);
                                }
                                // The break here leaves the switch only; the tag is still
                                // rewritten unchanged below.
                                if (p[0] == "")
                                {
                                    fehlerAusgabe += "Suchtext nicht angegeben;";
                                    break;
                                }
                                // Every occurrence of p[0] in the value is replaced; numeric tags
                                // receive the result through cc_ToDouble.
                                string neu = te.AsTagElement().Value.ToString().Replace(p[0], ff);
                                if (peldabex.TagFieldType((Element)te) == MsdTagType.msdTagTypeCharacter)
                                    te.AsTagElement().Value = neu;
                                else
                                    te.AsTagElement().Value = neu.cc_ToDouble();

                                // For N the named group is kept in step: the group with the old
                                // number is renamed unless the new name is already taken. If no
                                // old group exists, a new group with the new name is created.
                                if (akName == "N")
                                {
                                    if (global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups)
                                    {
                                        NamedGroupElement ngL = GetNamedGroup(last, te.ModelReference);
                                        NamedGroupElement ngN = GetNamedGroup(neu, te.ModelReference);
                                        if (ngL != null)
                                        {
                                            if (ngN == null) {
                                                ngL.Name = neu;
                                                ngL.Rewrite();
                                            }
                                            else
                                            {
                                                fehlerAusgabe += "die benannte Gruppe \"" + neu + "\" war schon vorhanden !\n";
                                            }
                                        }
                                        else
                                        {
                                            ngL = CreateNamedGroup(neu, te.ModelReference);
                                            if (ngL == null)
                                            {
                                                fehlerAusgabe += "die benannte Gruppe \"" + neu + "\" konnte nicht erstellt !\n";
                                            }
                                        }
                                    }
                                }
                                break;

                            #endregion

                            #region Attribut auswählen

                            case "Sachdatenelement auswählen":
                                // Only tags in the active model can be selected; others are
                                // skipped silently.
                                if (te.ModelReference == peldabex.ActiveModelReference())
                                {
                                    peldabex.ActiveModelReference().SelectElement((Element)te, false);
                                }
                                break;

                            #endregion

                            #region Linie zu Sachdatenelement zeichnen

                            // Draws a line from the point origin to the tag origin plus its
                            // offset, in the active model only. The line shares the point's
                            // graphic group and joins its named group.
                            case "Linie zu Sachdatenelement zeichnen":
                                if (te.ModelReference == peldabex.ActiveModelReference())
                                {
                                    tuvMove = te.AsTagElement().Origin;
                                    tuvMove.X = tuvMove.X + te.AsTagElement().Offset.X;
                                    tuvMove.Y = tuvMove.Y + te.AsTagElement().Offset.Y;
                                    tuvMove.Z = tuvMove.Z + te.AsTagElement().Offset.Z;
                                    LineElement le = app.CreateLineElement2(null, BasisPoint, tuvMove);

                                    int ag2 = points[ali].element.GraphicGroup;
                                    if (ag2 == 0)
                                    {
                                        ag2 = app.UpdateGraphicGroupNumber();
                                    }
                                    points[ali].element.GraphicGroup = ag2;
                                    points[ali].element.Rewrite();
                                    le.GraphicGroup = ag2;


                                    peldabex.ActiveModelReference().AddElement((Element)le);
                                    if (nge != null)
                                    {
                                        nge.AddMember((Element)le);
                                        nge.Rewrite();
                                    }
                                }
                                break;

                            #endregion

                            #region Wert multiplizieren

                            case "Wert multiplizieren":
                                // A factor that cannot be told from 0 is reported instead of
                                // applied. For non-character tags a comma in the value becomes a
                                // dot before conversion. The product is formatted by the tag name,
                                // for example 10 times 1.5 gives 15.
                                if (p[0].cc_ToDouble() != 0)
                                {
                                    akRef = te.AsTagElement().Value.ToString();
                                    startTextRot = akRef.Contains(',');
                                    if (startTextRot && peldabex.TagFieldType((Element)te) != MsdTagType.msdTagTypeCharacter)
                                        akRef = akRef.Replace(',', '.');
                                    akRef = (akRef.cc_ToDouble() * p[0].cc_ToDouble()).formatieren(te.AsTagElement().TagDefinitionName);
                                    if (peldabex.TagFieldType((Element)te) == MsdTagType.msdTagTypeCharacter)
                                        te.AsTagElement().Value = akRef;
                                    else
                                        te.AsTagElement().Value = akRef.cc_ToDouble();
                                }
                                else
                                {
                                    fehlerAusgabe += "Multiplikation mit 0!\n";
                                }
                                break;

                            #endregion

                            #region Wert addieren

                            case "Wert addieren":
                                // Works like multiplication but adds p[0]; an addend of 0 is
                                // reported as an error.
                                if (p[0].cc_ToDouble() != 0)
                                {
                                    akRef = te.AsTagElement().Value.ToString();
                                    startTextRot = akRef.Contains(',');
                                    if (startTextRot && peldabex.TagFieldType((Element)te) != MsdTagType.msdTagTypeCharacter)
                                        akRef = akRef.Replace(',', '.');
                                    akRef = (akRef.cc_ToDouble() + p[0].cc_ToDouble()).formatieren(te.AsTagElement().TagDefinitionName);
                                    if (peldabex.TagFieldType((Element)te) == MsdTagType.msdTagTypeCharacter)
                                        te.AsTagElement().Value = akRef;
                                    else
                                        te.AsTagElement().Value = akRef.cc_ToDouble();
                                }
                                else
                                {
                                    fehlerAusgabe += "Addition mit 0!\n";
                                }
                                break;

                            #endregion

                            #region Punkte mit Standardwerten belegen

                            case "auf vordefinierte Attribute setzen":
                                // With nothing selected in comboBox_New, the first variant is
                                // used; an index beyond the profile's variants is skipped, for
                                // example index 3 with only 3 variants.
                                int vorgabe = comboBox_New.SelectedIndex;
                                if (vorgabe == -1)
                                {
                                    vorgabe = 0;
                                }
                                if (vorgabe + 1 <= SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants.Count)
                                {
                                    string[] values = SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants[vorgabe].Values;
                                    jalradex.punktSetDefaultAttributesAll(points[ali], values);
                                }
                                // The defaults are set once per point; the remaining tags of this
                                // point are skipped and the next point follows.
                                ii = tes.Count();
                                // continue also skips the rewrite and progress prompt below, since
                                // the defaults are written by punktSetDefaultAttributesAll.
                                continue;


                                #endregion
                        }

                        // Every matched tag is rewritten so the change reaches the design file.
                        te.Rewrite();
                        // The prompt shows the point index for points 0, 10, 20 and so on, once
                        // per matched tag of those points.
                        if (ali % 10 == 0)
                        {
                            peldabex.ShowPrompt(ali.ToString());
                        }
                    }
                }
            }
            return fehlerAusgabe;
        }

        #endregion

        #region external functions

        #region benannte Gruppen

        #region benannte Gruppe schon vorhanden

        /// <summary>
        /// Any exception, including a name that does not exist, gives null, so callers treat null
        /// as "no such group".
        /// </summary>
        private NamedGroupElement GetNamedGroup(string groupName,ModelReference modelReference)
        {
            try
            {
                NamedGroupElement ng = modelReference.GetNamedGroup(groupName);
                return ng;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #endregion

        #region benannte Gruppe erstellen

        /// <summary>
        /// Creates the group with an empty description.
        /// </summary>
        private NamedGroupElement CreateNamedGroup(string groupName, ModelReference mr)
        {
            return CreateNamedGroup(groupName, "", mr);
        }

        /// <summary>
        /// Returns null when the model refuses the new group, which the caller reports as an error.
        /// </summary>
        private NamedGroupElement CreateNamedGroup(string groupName, string description, ModelReference mr)
        {
            try
            {
                return mr.AddNewNamedGroup(groupName, description);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #endregion

        #endregion

        #region Punktnummer inkrementieren

        /// <summary>
        /// The text is converted with cc_ToDouble, one is added, and the result is written with
        /// default double formatting, so "100" becomes "101".
        /// </summary>
        private string Punkt_INC(string v)
        {
            return ((v.cc_ToDouble()+1).ToString ());
        }

        #endregion

        #region Rechnen

        private double rechnen(string formel, out string Fehler)
        {
            Fehler ="rechnen ist noch nicht implementiert";
            return 0;
        }

        #endregion

        #endregion

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
