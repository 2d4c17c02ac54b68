/*
 * Applies one chosen edit action to the tag elements attached to a list of point elements, while a
 * progress box offers the user a way to stop. For each point it checks that the point element
 * still exists. It then publishes the point's A–Z field values as workspace configuration
 * variables, and after that each label's geometry. Values and text templates containing "$(" can
 * therefore expand to this point's data. The action runs only on labels whose tag definition name
 * is in the tab-separated field list, and each changed label is rewritten. Problems are gathered
 * into the returned message text, and some points get an extended actionResult.
 */
using peldabex;
using peldabex.Extensions;
using peldabex.Extensions.COM;
using Bentley.Interop.MicroStationDGN;
using Application = Bentley.Interop.MicroStationDGN.Application;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace jalradex
{
	public partial class AddInUserControl : UserControl
	{
	#region action    

        #region action "Punkte verändern"
        /// <summary>
        /// fields is a tab-separated list of tag definition names, compared ignoring case. action
        /// selects a switch case by its exact text. parameter carries tab-separated arguments. The
        /// method returns the collected messages, separated by ";" or newlines, or "i;Abbruch" when
        /// the user stops at point index i. An action text that matches no case changes nothing,
        /// but every matching label is still rewritten.
        /// </summary>
        string Punkte_Aendern(string fields, string action, string parameter, ref List<ipunktElement> points)
		{
			Application app = zenridex.ComApp;
			// Index 0 is usually the main value, index 1 a flag compared with "TRUE", and index 2
			// a second value. The cases index these parts directly, so the caller must pass enough
			// parts for the chosen action.
			String[] parameterWert = parameter.Split('\u0009');
			Point3d dVector = new Point3d();
			Point3d moveVector = new Point3d();
			Point3d tagPoint = new Point3d();
			Double punktraumDreheWinkelNeu = 0, punktraumDreheWinkelAlt = 0;
			Boolean isWert = false, test = false;
			String wert = "", wertOrig;

			Point3d origin = new Point3d();

			// Running vertical offset for stacking labels below each other in "verschieben mit
			// Abstand zum Punkt". It is reset to 0 for every point.
			double loevorzVert = 0;

			// The box is TopMost and its OK button is labelled as the cancel button. The loop
			// reads the box becoming invisible as the request to stop.
			mb = new calmeno.Dialogs.NorvidexMessageBox(300, 200);
			mb.StartPosition = FormStartPosition.Manual;
			mb.Location = this.Location;

			mb.SetText("Punktdaten ändern...");
			mb.SetCaption("jalradex");
			mb.ProgressBarVisible(true);
			mb.ProgressBarSize(100);
			mb.ProgressBarValue(0);
			mb.button_OK_Visible(true);
			mb.button_OK_text("Abbruch");
			mb.TopMost = true;
			mb.Show();
			mb.Update();

			NamedGroupElement neu,vorh;
            int maxCount = points.Count;
			// Refresh interval: 2500 points give 500, capped to 100. 1000 points give 0, raised to
			// 1. 37 points refresh every 37th point, so only at index 0.
			int bei = maxCount % 1000;
			if (bei == 0) {
				bei = 1;
			}
			if (bei > 100) {
				bei = 100;
			}
			if (mb != null)
			{
				// The bar spans the full point count, so the loop index can be passed straight to
				// UpdateMessageBox.
				mb.ProgressBarSize(maxCount);
			}
			String str = "";
			Boolean istNummerierungAktiv = false, istNummerierungDialogGefragt = false;
            for (int i = 0; i < points.Count; i++)
			{
				if (((i % bei) == 0) && (mb != null))
				{
					UpdateMessageBox("bearbeite Punkte: \n" + i + " von \n" + maxCount, i);
					if (mb.Visible == false)
					{
						string message = "Abbruch";
						// On cancel the collected messages are dropped and only the index reached
						// is returned. Points before that index are already changed.
						return i + ";" + message;
					}
				}
				ipunktElement ipunkt = points[i];
				try
				{
					// A missing point element, whether it returns null or throws, ends the whole
					// run, not just this point. Later points stay untouched.
					if (IPunktUtilities.ipunktGetElement(ipunkt) == null)
					{
						str = str + "Punktelement von Punkt " + points[i].data.N + " nicht mehr vorhanden;";
						break;
					}
				}
				catch (Exception)
				{
					str = str + "Punktelement von Punkt " + points[i].data.N + " nicht mehr vorhanden;";
					break;
				}


                String missingFields ="";
                // Character codes 65 to 90 are the letters A to Z. Each field found becomes a
                // variable named "_" plus the letter. Absent letters are collected into a string
                // such as "DK" for the message below.
                for (int iFeld = 65; iFeld < 91; iFeld++) {
                    String buchstabe = ((Char)iFeld).ToString();
                    TagElement tag = IPunktUtilities.pointGetTagElementValue(ref ipunkt, buchstabe);
                    if (tag != null) { 
                        String tagValue = tag.Value.ToString();
                        peldabex.Active.Workspace.AddConfigurationVariable("_" + buchstabe,tagValue);
                    } else {
                        missingFields +=buchstabe;
                    }
                }

				loevorzVert = 0;
				TagElement[] tagElements=null;
                if (missingFields!="") {
					str = str + "Punkt: " + points[i].data.N + " fehlende Felder: " + missingFields + ";";
                    // Points in the active model, compared by name ignoring case, get SetTagSet
                    // called with their tag set name, and its returned tags are used. In any other
                    // model the current tags are kept and a warning is added.
                    if (string.Compare(ipunkt.element.ModelReference.Name, peldabex.Active.ModelReference.Name, true)==0) {
					    tagElements = ipunkt.element.SetTagSet(ipunkt.tagSetName);
                    } else {
                        tagElements = ipunkt.tagElementeAktuell;      
						str=str+ "   ACHTUNG: Die fehlenden Felder konnten nicht ergänzt werden, dazu muss das Modell der Punkte: \""+ipunkt.element.ModelReference.Name+"\" aktiv sein;";
                    }
                } else {
                    tagElements = ipunkt.tagElementeAktuell;
                }

				for (int iTag = 0; iTag < tagElements.Count(); iTag++)
				{
					TagElement tag = tagElements[iTag];
					// A label whose ID can no longer be resolved ends the label loop for this
					// point only. The next point is still processed.
					try { tag.ModelReference.GetElementByID(tag.ID); } catch { str = str + "Sachdatenelement von Punkt " + points[i].data.N + " nicht mehr vorhanden;"; break; }					
					NamedGroupElement group = null;
					// The named group is looked up only when the profile enables named groups. The
					// text and line cases add their new elements to it.
					if (jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups) {
                        group = elementGetElementNamedGroup(points[i].element, points[i].data.N);
                    }
					punktraumDreheWinkelAlt = tag.GetRotationAboutZ();
					dVector = tag.GetPosition();
					origin = points[i].element.GetOrigin().Value;
					// These variables are set for each label before the action runs. _R, _H, _Z
					// and _W reuse names set by the letter loop; here they hold this label's
					// position and its rotation in degrees.
					peldabex.Active.Workspace.AddConfigurationVariable("_ID",ipunkt.element.ID.ToString());
					peldabex.Active.Workspace.AddConfigurationVariable("_SYMBOL", points[i].symbol);
					peldabex.Active.Workspace.AddConfigurationVariable("_R", dVector.X.formatieren("R"));
					peldabex.Active.Workspace.AddConfigurationVariable("_H", dVector.Y.formatieren("H"));
					peldabex.Active.Workspace.AddConfigurationVariable("_Z", dVector.Z.formatieren("Z"));
					// Radians to degrees, for example 0.5236 * 180 / π gives 30.
					peldabex.Active.Workspace.AddConfigurationVariable("_W", (punktraumDreheWinkelAlt * 180 / Math.PI).formatieren("W"));

					peldabex.Active.Workspace.AddConfigurationVariable("_TAG_ORIGIN_X", tag.AsTagElement().Origin.X.formatieren("X"));
					peldabex.Active.Workspace.AddConfigurationVariable("_TAG_ORIGIN_Y", tag.AsTagElement().Origin.Y.formatieren("Y"));
					peldabex.Active.Workspace.AddConfigurationVariable("_TAG_ORIGIN_Z", tag.AsTagElement().Origin.Z.formatieren("Z"));

					peldabex.Active.Workspace.AddConfigurationVariable("_TAG_OFFSET_X", tag.AsTagElement().Offset.X.formatieren("X"));
					peldabex.Active.Workspace.AddConfigurationVariable("_TAG_OFFSET_Y", tag.AsTagElement().Offset.Y.formatieren("Y"));
					peldabex.Active.Workspace.AddConfigurationVariable("_TAG_OFFSET_Z", tag.AsTagElement().Offset.Z.formatieren("Z"));
					peldabex.Active.Workspace.AddConfigurationVariable("_TAG_NAME", tag.TagDefinitionName);
                    peldabex.Active.Workspace.AddConfigurationVariable("_TAG_SETNAME", tag.TagSetName);

                    peldabex.Active.Workspace.AddConfigurationVariable("_TAG_PARENT_ORIGIN_X", tag.BaseElement.GetOrigin().Value.X.formatieren("X"));
					peldabex.Active.Workspace.AddConfigurationVariable("_TAG_PARENT_ORIGIN_Y", tag.BaseElement.GetOrigin().Value.Y.formatieren("Y"));
					peldabex.Active.Workspace.AddConfigurationVariable("_TAG_PARENT_ORIGIN_Z", tag.BaseElement.GetOrigin().Value.Z.formatieren("Z"));

					Boolean isTrue = false;

					string feldname = tag.AsTagElement().TagDefinitionName.ToUpper();
					// Both sides are wrapped in tabs, so field "N" matches the list "R\tN" but not
					// "NR". Labels not in the list are skipped entirely and are not rewritten.
					if (("\t" + fields.ToUpper() + "\t").Contains("\t" + feldname + "\t"))
					{
						switch (action)
						{
							#region action1 "auf aktuelle Ebene"
							case "auf aktuelle Ebene":
								tag.Level = app.ActiveSettings.Level;
								break;
							#endregion
							#region action1 "auf aktuelle Farbe"
							case "auf aktuelle Farbe":
								tag.Color = app.ActiveSettings.Color;
								break;
							#endregion
							#region action1 "drehen UM Winkel"
							case "drehen UM Winkel":
								// Flag "TRUE" turns the label about the point origin; anything
								// else turns it about the label's own position. Dividing by
								// 57.2957… (180/π) converts degrees to radians, so 45 becomes
								// 0.7854.
								isTrue = parameterWert[1] == "TRUE";
								punktraumDreheWinkelNeu = (parameterWert[0].cc_ToDouble() / 57.29577951308232);
								if (isTrue) {
									IPunktUtilities.elementRotate(tag, punktraumDreheWinkelNeu, origin, false);
								}
								else {
									IPunktUtilities.elementRotate(tag, punktraumDreheWinkelNeu, dVector, false);
								}
								break;
							#endregion
							#region action1 "drehen AUF Winkel"
							case "drehen AUF Winkel":
								isTrue = parameterWert[1] == "TRUE";
								// The label is first turned back by its current rotation and then
								// turned by the target angle. For example, at 30° with a target of
								// 90° it turns by -30° and then by +90°. An unrotated label skips
								// the first turn.
								punktraumDreheWinkelAlt = tag.GetRotationAboutZ();
								if (punktraumDreheWinkelAlt != 0) {
									if (isTrue) {
										IPunktUtilities.elementRotate(tag, -punktraumDreheWinkelAlt, origin, false);
									}
									else {
										IPunktUtilities.elementRotate(tag, -punktraumDreheWinkelAlt, dVector, false);
									}

								}
								punktraumDreheWinkelNeu = (parameterWert[0].cc_ToDouble() / 57.29577951308232);
								// The second rotation turns about the same pivot as the first: the
								// point origin, or the label position read after the first rotation.
								if (isTrue) {
									IPunktUtilities.elementRotate(tag, punktraumDreheWinkelNeu, origin, false);
								}
								else {
									IPunktUtilities.elementRotate(tag, punktraumDreheWinkelNeu, IPunktUtilities.TagGetPosition(tag), false);
								}
								break;
							#endregion
							#region action1 "zu Text kopieren"
							case "zu Text kopieren":
								// The label is made visible and rewritten before its position is
								// read. Its earlier hidden state is restored only in the branch
								// that creates a text.
								bool wasHidden = tag.IsHidden;
                                tag.IsHidden = false;
                                tag.Rewrite();
								dVector = tag.GetPosition();
								string quellString = "";
								string neuText = "";
								Element neuesTextElement = null;
								// Long-integer tags and non-empty R, H, Z or W values are
								// formatted per field name. Other non-empty values are used as raw
								// strings, and an empty value stays empty.
								if (tag.GetTagDefinition().TagType == MsdTagType.msdTagTypeLongInteger) {
									quellString = tag.AsTagElement().Value.formatieren(feldname);
								} else {
									if (tag.AsTagElement().Value.ToString()=="") {
										quellString = "";
									} else if ((feldname == "R") || (feldname == "H") || (feldname == "Z") || (feldname == "W")) {
										quellString = tag.AsTagElement().Value.formatieren(feldname);
									} else {
										quellString = ((string)tag.AsTagElement().Value);
									}
								}

								// A point without a graphic group gets a fresh group number. The
								// point and the new text then share one group.
								int gruppenNr = points[i].element.GraphicGroup;
								if (gruppenNr == 0) {
									gruppenNr = app.UpdateGraphicGroupNumber();
								}
								points[i].element.GraphicGroup = gruppenNr;
								points[i].element.Rewrite();

								// A "$" makes the text box a template expanded with the variables
								// set above, and the tag value is then not appended. Otherwise the
								// box text is a prefix, so "Nr. " plus "17" gives "Nr. 17". An
								// empty result creates no text.
								if (textBox_New.Text.Contains("$")) {
									neuText = peldabex.Utilities.ConfigurationHelper.ExpandConfigurationVariable(textBox_New.Text);
								} else {
									neuText = textBox_New.Text + quellString;
								}

								if (neuText != "") {
									// Flag "TRUE" creates the text without a template element.
									// Otherwise the label serves as template. In both cases the
									// text sits at the label position with the label's rotation.
									if (parameterWert[1] == "TRUE") {
										neuesTextElement = app.CreateTextElement1(null, neuText, dVector, tag.Rotation);
									} else {
										neuesTextElement = app.CreateTextElement1(tag, neuText, dVector, tag.Rotation);
									}
									tag.IsHidden = wasHidden;
                                    tag.Rewrite();
									// Any exception from this early rewrite is swallowed. The
									// group is assigned and rewritten again after the element is
									// added.
									try {
										neuesTextElement.GraphicGroup = gruppenNr;
										neuesTextElement.Rewrite();
									} catch {
									}
									// The text is added only when the active model is writable,
									// and always to the active model. Its style comes from the
									// active text settings when the flag is "TRUE", otherwise from
									// the label.
									if (peldabex.Active.ModelReference.IsReadOnly == false) {
										peldabex.Active.ModelReference.AddElement(neuesTextElement);
										if (parameterWert[1] == "TRUE") {	
											neuesTextElement.AsTextElement().TextStyle.Height = app.ActiveSettings.TextStyle.Height;
											neuesTextElement.AsTextElement().TextStyle.Width = app.ActiveSettings.TextStyle.Width;
											neuesTextElement.AsTextElement().TextStyle.Font = app.ActiveSettings.TextStyle.Font;
											neuesTextElement.AsTextElement().TextStyle.Justification = app.ActiveSettings.TextStyle.Justification;
											neuesTextElement.AsTextElement().TextStyle.Slant = app.ActiveSettings.TextStyle.Slant;
										} else {
											neuesTextElement.AsTextElement().TextStyle.Height = tag.AsTagElement().Height;
											neuesTextElement.AsTextElement().TextStyle.Width = tag.AsTagElement().Width;
											neuesTextElement.AsTextElement().TextStyle.Font = tag.AsTagElement().Font;
											neuesTextElement.AsTextElement().TextStyle.Justification = tag.AsTagElement().Justification;
											neuesTextElement.AsTextElement().TextStyle.Slant = tag.AsTagElement().SlantValue;
										}
										neuesTextElement.GraphicGroup = gruppenNr;
										neuesTextElement.Rewrite();

										if (group != null) {
                                            group.AddMember(neuesTextElement);
											group.Rewrite();
										}
									}
								}
								break;
							#endregion
							#region action1 "skalieren um Faktor"
							case "skalieren um Faktor":
								// Nothing is moved and every axis factor starts at 1.
								moveVector.X = 0;
								moveVector.Y = 0;
								moveVector.Z = 0;
								dVector.X = 1;
								dVector.Y = 1;
								dVector.Z = 1;
								String[] punkt = parameterWert[0].Split(',');
								// A single value scales all axes alike, so "2" gives (2,2,2). An
								// empty or zero value is reported and replaced by 1.
								if (punkt.Length == 1) {
									if (punkt[0] == "") {
										str += "Skalierung OHNE Wert nicht nöglich;";
										punkt[0] = "1";
                                    }
									dVector.X = (punkt[0]).cc_ToDouble();
									if (dVector.X == 0) {
										str += "Skalierung X mit Wert 0 nicht nöglich;";
										dVector.X = 1;
									}
									dVector.Y = dVector.X;
									dVector.Z = dVector.X;
								} else {
									if (punkt.Length > 0) {
										dVector.X = (punkt[0]).cc_ToDouble();
									}
									if (punkt.Length > 1) {
										dVector.Y = (punkt[1]).cc_ToDouble();
                                    }
									if (punkt.Length > 2) {
										dVector.Z = (punkt[2]).cc_ToDouble();
                                    }
								}
								punktraumDreheWinkelAlt = 0;
								// The label is scaled about its own origin, with no rotation and
								// no move.
								IPunktUtilities.elementScaleRotateAndMove(tag, punktraumDreheWinkelAlt, tag.GetOrigin().Value, moveVector, dVector, false);
								break;
							#endregion
							#region action1 "Wert multiplizieren"
							case "Wert multiplizieren":
								// A factor that parses to 0 is refused and reported, and the label
								// value stays as it was.
								if (parameterWert[0].cc_ToDouble() != 0) {
									wertOrig = (string)tag.AsTagElement().Value.ToString(); 
									isWert = wertOrig.Contains(',');
									test = wertOrig.Contains('.');
									// For non-character tags a decimal comma is changed to a point
									// before parsing. For example, "2,5" times "4" gives 10,
									// formatted by the tag definition name.
									if (tag.GetTagDefinition().TagType != MsdTagType.msdTagTypeCharacter)
									{
										if (isWert) { 
											wertOrig = wertOrig.Replace(',', '.');
										}
									}
									// Character tags store the formatted text. Other tag types
									// store that text parsed back to a number.
									String pWert = (wertOrig.cc_ToDouble() * parameterWert[0].cc_ToDouble()).formatieren(tag.AsTagElement().TagDefinitionName);
									if (tag.GetTagDefinition().TagType == MsdTagType.msdTagTypeCharacter) {
										tag.AsTagElement().Value = pWert;
									} else {
										tag.AsTagElement().Value = pWert.cc_ToDouble();
									}
								} else {
									str += "Multiplikation mit 0!\n";
								}
								break;
							#endregion
							#region action1 "Wert addieren"
							case "Wert addieren":
								// Same parsing and storing rules as multiplication. Adding 0 is
								// reported and skipped.
								if (parameterWert[0].cc_ToDouble() != 0) {
									wertOrig = (string)tag.AsTagElement().Value.ToString(); 
									isWert = wertOrig.Contains(',');
									test = wertOrig.Contains('.');
									if (tag.GetTagDefinition().TagType != MsdTagType.msdTagTypeCharacter)
									{
										if (isWert) { 
											wertOrig = wertOrig.Replace(',', '.');
										}
									}
									String pWert = (wertOrig.cc_ToDouble() + parameterWert[0].cc_ToDouble()).formatieren(tag.AsTagElement().TagDefinitionName);
									if (tag.GetTagDefinition().TagType == MsdTagType.msdTagTypeCharacter) {
										tag.AsTagElement().Value = pWert;
									} else {
										tag.AsTagElement().Value = pWert.cc_ToDouble();
									}
								} else {
									str += "Addition mit 0!\n";
								}
								break;
							#endregion
							#region action1 "Linie zu Sachdatenelement zeichnen"
							case "Linie zu Sachdatenelement zeichnen":
								// Labels from other models are left out, though they are still
								// rewritten after the switch.
								if (tag.ModelReference != peldabex.Active.ModelReference)
								{
									break;
								}
								// The line runs from the point origin to the label origin plus its
								// offset, goes into the active model, and shares the point's
								// graphic group.
								tagPoint = tag.AsTagElement().Origin;
								
								tagPoint.X += tag.AsTagElement().Offset.X;
								tagPoint.Y += tag.AsTagElement().Offset.Y;
								tagPoint.Z += tag.AsTagElement().Offset.Z;
								LineElement lineElement = app.CreateLineElement2(null, origin, tagPoint);

								gruppenNr = points[i].element.GraphicGroup;
								if (gruppenNr == 0) {
									gruppenNr = app.UpdateGraphicGroupNumber();
								}
								points[i].element.GraphicGroup = gruppenNr;
								points[i].element.Rewrite();

								lineElement.GraphicGroup = gruppenNr;
								peldabex.Active.ModelReference.AddElement(lineElement);
								if (group != null) {
									group.AddMember(lineElement);
									group.Rewrite();
								}
								break;
							#endregion
							#region action1 "auf vordefinierte Attribute setzen"
							case "auf vordefinierte Attribute setzen":
								// With no variant chosen in the combo box, the first variant is
								// used.
								int index = comboBox_New.SelectedIndex;
                                if (index == -1) {
                                    index = 0;
                                }
                                // An out-of-range variant index is silently skipped. The remaining
                                // labels of this point are skipped after this case.
                                if (index+1 <= jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants.Count)  {
									string[] tagDataOwn = jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants[index].Values;
									IPunktUtilities.punktSetDefaultAttributesAll(points[i], tagDataOwn);
								}
								// Setting iTag to the count and continuing ends the label loop and
								// also skips the rewrite below. punktSetDefaultAttributesAll works
								// on the whole point.
								iTag = tagElements.Count();
								continue;
#endregion
							#region action1 "sichtbar"
							case "sichtbar":
								tag.IsHidden = false;
								break;
							#endregion
							#region action1 "unsichtbar"
							case "unsichtbar":
								tag.IsHidden = true;
								break;
							#endregion
							#region action1 "auf aktuelle Texteigenschaften"
							case "auf aktuelle Texteigenschaften":
								tag.AsTagElement().Height = app.ActiveSettings.TextStyle.Height;
								tag.AsTagElement().Width = app.ActiveSettings.TextStyle.Width;
								tag.AsTagElement().Justification = app.ActiveSettings.TextStyle.Justification;
								tag.AsTagElement().Font = app.ActiveSettings.TextStyle.Font;
								tag.AsTagElement().IsUnderlined = app.ActiveSettings.TextStyle.IsUnderlined;
								tag.AsTagElement().InterCharacterSpacing = app.ActiveSettings.TextStyle.InterCharacterSpacing;
								// Slant is switched on only for a non-zero active slant. Otherwise
								// it is switched off and its value set to 0.
								if (app.ActiveSettings.TextStyle.Slant != 0) {
									tag.AsTagElement().Slant = true;
									tag.AsTagElement().SlantValue = app.ActiveSettings.TextStyle.Slant;
								} else {
									tag.AsTagElement().Slant = false;
									tag.AsTagElement().SlantValue = 0;
								}
                                break;
							#endregion
							#region action1 "Wert ändern"
							case "Wert ändern":
								// The numbering question is asked at most once per call, on the
								// first N label, and only when more than one point is processed.
								if (feldname == "N" && (istNummerierungAktiv == false) && (points.Count > 1) && (istNummerierungDialogGefragt==false))
								{
									istNummerierungAktiv =System.Windows.Forms.MessageBox.Show("Sollen die Punkte hochgezählt werden?\nJa=hochzählen\nNEIN=es entstehen ggf. doppelte Punkte",ProgramData.ProgramName,System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes; 
                                    istNummerierungDialogGefragt = true;
								}

						        String strWert = parameterWert[0];
								// After expansion, backslashes are turned into forward slashes.
								if (parameterWert[0].Contains("$(")) {
                                    strWert = peldabex.Utilities.ConfigurationHelper.ExpandConfigurationVariable(parameterWert[0]).Replace('\\','/');
								}
								string errorMessage = "";
								// Flag "TRUE" evaluates the value through rechnen. A non-empty
								// errorMessage then stops the value from being written and the
								// group from being renamed.
								if ((parameterWert.Length > 0) && (parameterWert[1] == "TRUE")) {
									strWert = rechnen(strWert, ref errorMessage).formatieren(feldname);
								}

								// The named group called after the old number is renamed to the
								// new one. If a group with the new name already exists, nothing is
								// renamed and the point's actionResult notes it.
								if (errorMessage == "" && jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups && feldname == "N") {
                                    vorh = GetNamedGroup(tag.AsTagElement().Value.ToString(), tag.ModelReference);
                                    if (vorh != null) {
                                        neu = GetNamedGroup(strWert, tag.ModelReference);
                                        if (neu != null) {
                                            ipunktElement point = points[i];
                                            point.actionResult += ",benannte Gruppe war schon vorhanden";
                                            // Removing and reinserting at the same index keeps the
                                            // list length, so the loop index stays valid while the
                                            // list holds the updated point.
                                            points.RemoveAt(i);
                                            points.Insert(i, point);
                                        } else {
                                            vorh.Name = strWert;
                                            vorh.Rewrite();
                                        }
                                    }
								}
								if (errorMessage == "") {
									if (tag.GetTagDefinition().TagType == MsdTagType.msdTagTypeCharacter) {
										if (parameterWert[1] == "TRUE") {
											tag.Value = strWert.formatieren(feldname);
										} else {
											tag.Value = strWert;
										}
									} else {
										if (parameterWert[1] == "TRUE") {
											tag.Value = strWert.formatieren(feldname).cc_ToDouble();
											
										} else {
											tag.Value = strWert.cc_ToDouble();
										}
									}
								} else {
									// The evaluation error is appended to this point's
									// actionResult, and the label keeps its old value.
									ipunktElement point = points[i];
									point.actionResult += ","+errorMessage;
									points.RemoveAt(i);
									points.Insert(i, point);
								}
								// Punkt_INC is applied to the unexpanded parameterWert[0]. That
								// array lives for the whole call, so each later N label receives
								// the next value in turn.
								if ((feldname == "N") && (istNummerierungAktiv == true)) {
									parameterWert[0] = Punkt_INC(parameterWert[0]);
								}
								break;
							#endregion
							#region action1 "verschieben um Abstand"
							case "verschieben um Abstand":
								// The offset is measured from the point origin, not from the
								// label's current place. For example, "1,2" with origin (10,20,0)
								// gives (11,22,0).
								moveVector.X = 0;
								moveVector.Y = 0;
								moveVector.Z = 0;
								String[] coors = parameterWert[0].Split(',');
								if (coors.Length > 0) {
									moveVector.X = (coors[0]).cc_ToDouble();
                                }
								if (coors.Length > 1) {
									moveVector.Y = (coors[1]).cc_ToDouble();
                                }
								if (coors.Length > 2) {
									moveVector.Z = (coors[2]).cc_ToDouble();
                                }
								moveVector = ipunkt.element.GetOrigin().Value.Add(moveVector);
								tag.SetPosition(moveVector);
								break;
							#endregion
							#region action1 "verschieben zum Punkt"
							case "verschieben zum Punkt":
								tag.SetPosition(ipunkt.element.GetOrigin().Value);
								break;
							#endregion
							#region action1 "verschieben mit Abstand zum Punkt"
							case "verschieben mit Abstand zum Punkt":
								// With the flag true, each non-empty label first moves the running
								// offset down by its text height plus the active node line
								// spacing, so even the first label sits one line lower. For height
								// 2 and spacing 0.5, three labels get Y offsets -2.5, -5 and -7.5
								// added. Empty labels do not advance the offset.
								wertOrig = (string)tag.AsTagElement().Value.ToString(); 
								isWert = Extensions.isTrueFalse(parameterWert[1]);
								if (isWert) {
									if (!wertOrig.Equals("")) {
										loevorzVert -= tag.AsTagElement().Height + peldabex.Active.Settings.TextStyle.NodeLineSpacing;
									}
								} else {
									loevorzVert = 0;
								}

								moveVector.X = 0;
								moveVector.Y = 0;
								moveVector.Z = 0;
								coors = parameterWert[0].Split(',');
								if (coors.Length > 0) {
									moveVector.X = (coors[0]).cc_ToDouble();
                                }
								if (coors.Length > 1) {
									moveVector.Y = (coors[1]).cc_ToDouble();
                                }
								if (coors.Length > 2) {
									moveVector.Z = (coors[2]).cc_ToDouble();
                                }

								if (isWert) {
									moveVector.Y += loevorzVert;
                                }

								moveVector = ipunkt.element.GetOrigin().Value.Add(moveVector);
								tag.SetPosition(moveVector);
								break;
							#endregion
							#region action1 "Wert aus anderem Feld übernehmen"
							case "Wert aus anderem Feld übernehmen":
								// The tag named in the third parameter part is copied into the
								// current field.
								if (parameterWert[2] != "")
								{
									TagElement tagQuell = IPunktUtilities.pointGetTagElementValue(ref ipunkt, parameterWert[2]);
									IPunktUtilities.pointSetTagElement(ref ipunkt, feldname, tagQuell);
								}
								else
								{
									str += "Feldname zur Übernahme des Wertes nicht angegeben;";
								}
								break;
							#endregion
							#region action1 "Wert suchen ersetzen"
							case "Wert suchen ersetzen":
								wertOrig = (string)tag.AsTagElement().Value.ToString(); 
								// Surrounding double quotes are stripped from the replacement, so
								// the text "\" x \"" becomes " x ".
								string parameterWertTemp = parameterWert[2];
								if ((parameterWertTemp.Length > 1) && (parameterWertTemp.Substring(0, 1) == "\"") &&(parameterWertTemp.Substring(parameterWertTemp.Length-1, 1)=="\"")) {
									parameterWertTemp=parameterWertTemp.Substring(1,parameterWertTemp.Length - 2);
								}
								// An empty search text is reported. The break leaves only the
								// switch, so the label is still rewritten unchanged.
								if (parameterWert[0] == "") {
									str += "Suchtext nicht angegeben;";
									break;
								}
								// String.Replace swaps every occurrence and is case-sensitive.
								wert = ((string)(tag.AsTagElement().Value.ToString())).Replace(parameterWert[0], parameterWertTemp);
								if (tag.GetTagDefinition().TagType == MsdTagType.msdTagTypeCharacter) {
									tag.AsTagElement().Value = wert;
								} else {
									tag.AsTagElement().Value = wert.cc_ToDouble();
								}
								// For N with named groups, the group named after the old value is
								// renamed unless the new name is taken. If no such group exists, a
								// group named after the new value is created instead.
								if ((feldname == "N") && jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups) {
									vorh = GetNamedGroup(wertOrig, tag.ModelReference);
									neu = GetNamedGroup(wert, tag.ModelReference);
									if (vorh != null) {
										if (neu == null) {
											vorh.Name = wert;
											vorh.Rewrite();
										} else {
											str += "die benannte Gruppe \"" + wert + "\" war schon vorhanden !\n";
										}
									} else {
										neu = CreateNamedGroup(wert, tag.ModelReference);
										if (neu == null) {
											str += "die benannte Gruppe \"" + wert + "\" konnte nicht erstellt !\n";
										}
									}
								}
								break;
							#endregion
							#region action1 "Sachdatenelement auswählen"
							case "Sachdatenelement auswählen":
								// Only labels in the active model are selected.
								if (tag.ModelReference != peldabex.Active.ModelReference)
								{
									break;
								}
								peldabex.Active.ModelReference.SelectElement(tag, false);
								break;
							#endregion
							#region action1 "Sachdatenwert aus anderem Satz übernehmen"
							case "Sachdatenwert aus anderem Satz übernehmen":
								string tagName = "";
								Boolean tagFound = false;
								// Tag set and definition names are matched ignoring case. The loop
								// does not stop at a match, so the last matching tag supplies the
								// value.
								if (parameterWert[0] != "") {
									foreach (TagElement tagE in ipunkt.element.GetTags()) {
										if (
											(string.Compare(tagE.TagSetName, parameterWert[0], true) == 0)
										    && 
											(string.Compare(tagE.TagDefinitionName, parameterWert[2], true) == 0)
											)
										{
											tagName = tagE.Value.ToString();
											tagFound = true;
                                        }
									}
									if (tagFound) { 
										IPunktUtilities.pointSetTagElement(ref ipunkt, feldname, (object)tagName);
									}	
								} else {
									str += "Satzname zur Übernahme des Wertes nicht angegeben;";
								}
								break;
								#endregion
						}
						// This rewrite stores the label's changes for every case that reaches it.
						tag.Rewrite();
						// The prompt runs for each matching label of every tenth point, showing
						// the point index.
						if ((i % 10) == 0) {
							peldabex.Utilities.MessageHelper.ShowPrompt(i.ToString());
						}
					}
				}
			}
            // The progress box is closed only on this normal path. The collected messages are then
            // returned.
            mb.Close();
            mb = null;
                                  
			return str;
		}
        #endregion

        #endregion
        }
}
