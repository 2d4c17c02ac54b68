/*
 * Drives the point panel of this add-in control: checkboxes that collapse or widen layout areas, a
 * grid that lists point elements with their tag data, and detail lists for the selected point.
 * dataGridView_PointAdd turns one ipunktElement into a grid row, formatting R, H, Z and W with the
 * profile's formats and flagging where the shown value differs from the element's own coordinates;
 * the row keeps the element in its Tag. Selecting a row leads to dataGridView_Points_SetRowActive,
 * which reads that Tag back, records rowActive, optionally logs the point in listView1, and fills
 * text boxes, related-element lists and labels. Menu items switch the data area between four row
 * views, and tagSetPromptsInLabels captions the A–Z fields from a tag set's definitions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET.InteropServices;
using zenridex.Settings;
using jalradex;

namespace zenridex
{
	public partial class AddInUserControl : UserControl
	{

		private void checkBox_PointDataVisible_CheckedChanged( object sender, EventArgs e )
		{
			// The focus check lets only user clicks through; when code sets Checked (as
			// PointDataVisible and PointInfosVisible do), the box is usually not focused, so the
			// event returns without re-running the toggle.
			if( checkBox_PointDataVisible.Focused == false ) return;
			PointDataVisible( checkBox_PointDataVisible.Checked );
		}
		/// <summary>
		/// Shows or hides the lower data panel while always keeping the upper panel open, and keeps
		/// the checkbox text and state in step so the method can also be called from code.
		/// </summary>
		private void PointDataVisible( bool @checked )
		{
			if( @checked )
			{
				splitContainer1.Panel1Collapsed = false;
				splitContainer1.Panel2Collapsed = false;
				checkBox_PointDataVisible.Text = "Daten ausblenden";
				checkBox_PointDataVisible.Checked = true;
			}
			else
			{
				splitContainer1.Panel1Collapsed = false;
				splitContainer1.Panel2Collapsed = true;
				checkBox_PointDataVisible.Text = "Daten einblenden vvv";
				checkBox_PointDataVisible.Checked = false;
			}
		}

		private void checkBox_PointsModelsVisible_CheckedChanged( object sender, EventArgs e )
		{
			if( checkBox_PointsModelsVisible.Focused == false ) return;
			PointsModelsVisible( checkBox_PointsModelsVisible.Checked );
		}
		/// <summary>
		/// Opening widens column 1 of the top layout to 300 pixels and stores the chosen model in
		/// the current settings profile; closing sets that width to 0 and clears both profile
		/// values.
		/// </summary>
		private void PointsModelsVisible( bool @checked )
		{
			if( @checked )
			{
				tableLayoutPanel_Top.ColumnStyles[1].SizeType = SizeType.Absolute;
				tableLayoutPanel_Top.ColumnStyles[1].Width = 300;
				checkBox_PointsModelsVisible.Text = "in Modellen\nausblenden";
				SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Level = true;
				string modelName = comboBox_Models.Text;
				// The model name falls back to the one already in the profile when the combo box
				// is empty; if both are empty, Points_In_Level is reset to false, so showing
				// points in levels needs a model name.
				if( modelName == "" ) modelName = SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model;
				SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model = modelName;
				if( modelName == "" ) SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Level = false;
				checkBox_PointsModelsVisible.Checked = true;
			}
			else
			{
				tableLayoutPanel_Top.ColumnStyles[1].SizeType = SizeType.Absolute;
				tableLayoutPanel_Top.ColumnStyles[1].Width = 0;
				checkBox_PointsModelsVisible.Text = "in Modellen\neinblenden";
				SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Level = false;
				SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model = "";
				checkBox_PointsModelsVisible.Checked = false;
			}
		}

		private void checkBox_PointInfos_CheckedChanged( object sender, EventArgs e )
		{
			if( checkBox_PointInfos.Focused == false ) return;
			PointInfosVisible( checkBox_PointInfos.Checked );
		}
		private bool PointInfosIsVisible()
		{
			// The info column counts as visible whenever its width is anything but exactly 0, the
			// value PointInfosVisible uses for hiding.
			return !( tableLayoutPanel_PointInfos.ColumnStyles[2].Width == 0 );
		}
		private void PointInfosVisible( bool check )
		{
			if( check )
			{
				tableLayoutPanel_PointInfos.ColumnStyles[2].SizeType = SizeType.Absolute;
				tableLayoutPanel_PointInfos.ColumnStyles[2].Width = 600;
				checkBox_PointInfos.Text = "<" + Environment.NewLine + "<" + Environment.NewLine + "<";
				// Setting Checked here only changes the other checkbox's state: its CheckedChanged
				// handler returns early because that box is not focused, so PointsModelsVisible,
				// the column width and the profile values are not run or changed.
				checkBox_PointsModelsVisible.Checked = true;
			}
			else
			{
				tableLayoutPanel_PointInfos.ColumnStyles[2].SizeType = SizeType.Absolute;
				tableLayoutPanel_PointInfos.ColumnStyles[2].Width = 0;
				checkBox_PointInfos.Text = ">" + Environment.NewLine + ">" + Environment.NewLine + ">";
				checkBox_PointsModelsVisible.Checked = false;
			}
		}

		private void editierenDerWerteToolStripMenuItem_Click( object sender, EventArgs e )
		{
			// The reset key-in is sent to MicroStation before the point editing starts, as it also
			// is before searching and before changing point data.
			calmeno.peldabex.SendKeyin( "reset" );
			punktEditieren();
		}
		private void anzeigeDerWerteToolStripMenuItem_Click( object sender, EventArgs e )
		{
			punktAnzeigen();
		}
		/// <summary>
		/// Row 0 is always a 30-pixel header; of rows 1 to 4 only row id fills the space (100
		/// percent) and the others shrink to height 0. The group box is shown only for id 1; an id
		/// outside 1–4 leaves every content row at 0.
		/// </summary>
		private void tableLayoutPanel_PointData_Show( int id )
		{
			groupBox_PoinData.Visible = ( id == 1 );
			tableLayoutPanel_PointData.RowStyles[0].SizeType = SizeType.Absolute;
			tableLayoutPanel_PointData.RowStyles[0].Height = 30;
			for( int i = 1; i < 5; i++ )
			{
				if( i == id )
				{
					tableLayoutPanel_PointData.RowStyles[i].SizeType = SizeType.Percent;
					tableLayoutPanel_PointData.RowStyles[i].Height = 100;
				}
				else
				{
					tableLayoutPanel_PointData.RowStyles[i].SizeType = SizeType.Absolute;
					tableLayoutPanel_PointData.RowStyles[i].Height = 0;
				}
			}
		}
		private void neuenPunktMitDiesenWertenToolStripMenuItem_Click( object sender, EventArgs e )
		{
			punktNeu();
		}
		private void punktSucheToolStripMenuItem_Click( object sender, EventArgs e )
		{
			calmeno.peldabex.SendKeyin( "reset" );
			punktSuchen();
		}
		private void punktSuchen()
		{
			// Search mode: shows the header row and the second action button, colours the group
			// box light blue and enables the R, H, Z and W boxes as search inputs before showing
			// row view 1.
			tableLayoutPanel7.RowStyles[0].SizeType = SizeType.Absolute;
			tableLayoutPanel7.RowStyles[0].Height = 30;
			button_PointAction2.Visible = true;
			button_PointAction.Text = "Suchen";
			groupBox_PoinData.BackColor = Color.LightSkyBlue;
			textBox_R.Enabled = true;
			textBox_H.Enabled = true;
			textBox_Z.Enabled = true;
			textBox_W.Enabled = true;
			tableLayoutPanel_PointData_Show( 1 );
		}
		private void punktdatenÄndernToolStripMenuItem_Click( object sender, EventArgs e )
		{
			calmeno.peldabex.SendKeyin( "reset" );
			tableLayoutPanel_PointData_Show( 2 );
		}
		private void symbolGruppeÄndernToolStripMenuItem_Click( object sender, EventArgs e )
		{
			groupBox_PoinData.BackColor = Color.YellowGreen;
			tableLayoutPanel_PointData_Show( 3 );
		}
		private void datenbankToolStripMenuItem1_Click( object sender, EventArgs e )
		{
			groupBox_PoinData.BackColor = Color.Violet;
			tableLayoutPanel_PointData_Show( 4 );
		}
		private void tableLayoutPanel1_Paint( object sender, PaintEventArgs e )
		{

		}

		private void DataGridView_Points_SelectionChanged( object sender, EventArgs e )
		{
			// Selection changes raised while the grid is not focused, such as while rows are being
			// added from code, are ignored; with no selected row there is nothing to activate.
			if( dataGridView_Points.Focused == false ) return;
			if( dataGridView_Points.SelectedRows.Count == 0 ) return;
			// erste markierte Zeile holen
			int index = dataGridView_Points.SelectedRows[0].Index;
			dataGridView_Points_SetRowActive( index );
		}
		public void dataGridView_Points_SetRowActive( int zeile )
		{
			// Out-of-range indexes and rows without a Tag are skipped, since everything below
			// reads the ipunktElement stored in the Tag by dataGridView_PointAdd.
			if( zeile >= dataGridView_Points.Rows.Count ||
				zeile < 0 ||
				dataGridView_Points.Rows[zeile].Tag == null ) return;

			int id = dataGridView_Points.Rows[zeile].Cells["ID"].ToString().cc_ToInt();
			ipunktElement tag = (ipunktElement)dataGridView_Points.Rows[zeile].Tag;

			// rowActive remembers the grid row of the point that was last activated.
			rowActive = dataGridView_Points.Rows[zeile];

			// in die Liste schreiben
			if( tableLayoutPanel_Main.ColumnStyles[0].Width != 0 )
			{
				// The point is logged in listView1 only while column 0 of the main layout has a
				// width other than 0.
				ListViewItem listitem = null;
				if( checkBox_insertTop.Checked == true )
				{
					ListView.SelectedListViewItemCollection selectedItems = listView1.SelectedItems;
					int itemsIndex = -1;
					// With "insert at top" checked and an item selected, the new entry goes in at
					// the selected item's index, pushing that item down; e.g. with item 2 selected
					// the new point becomes item 2. Without a selection it is appended.
					if( selectedItems.Count > 0 ) itemsIndex = selectedItems[0].Index;
					if( itemsIndex > -1 ) listitem = listView1.Items.Insert( itemsIndex, tag.data.N );
					else listitem = listView1.Items.Add( tag.data.N );
				}
				else listitem = listView1.Items.Add( tag.data.N );
				listitem.Tag = tag;
				Point3d p0 = tag.p;
				// The second column holds the element's coordinates as X,Y,Z, each converted with
				// cc_ToString.
				listitem.SubItems.Add( "XY=" + p0.X.cc_ToString() + "," + p0.Y.cc_ToString() + "," + p0.Z.cc_ToString() );
			}

			// The text boxes are always filled; the optional actions then run only for the checked
			// boxes, in this fixed order.
			punktDataInTextboxes( tag );
			if( checkBox_Info.Checked ) punktInfo( tag );
			if( checkBox_PointInfos.Checked ) punktPointInfos( tag );
			if( checkBox_Select.Checked ) punktSelect( tag );
			if( checkBox_Zoom.Checked ) punktZoom( tag );
			if( checkBox_ShowAll.Checked ) punktShowAll( tag );

			// punktDataInLinkList clears and refills listView_toPoint, so it has to run after
			// punktDataInToPointList, which clears that list as well.
			punktDataInToPointList( tag );
			punktDataInLinkList( tag );

			// The label's tooltip text "N" or "A" picks which tag value the label shows; any other
			// tooltip leaves the label text unchanged.
			if( toolTip1.GetToolTip( label_Point ) == "N" ) label_Point.Text = tag.data.N;
			if( toolTip1.GetToolTip( label_Point ) == "A" ) label_Point.Text = tag.data.A;

			groupBox_PoinData.Text = "Punktdaten [%]".Replace( "%", tag.data.N );
			// Shows the element ID and its model name on two lines; the label's Tag keeps the
			// point for later actions.
			label_PointId.Text = tag.element.ID.ToString() + "\n" + tag.element.ModelReference.Name;
			label_PointId.Tag = tag;
		}
		public void dataGridView_PointAdd( ipunktElement ipunktElement )
		{
			// Adds one grid row for the point; the row's Tag receives the element further down so
			// the row can be activated later.
			string id = ipunktElement.element.ID.ToString();
			double diff = 0;
			int index = dataGridView_Points.Rows.Add();
			DataGridViewRow row = dataGridView_Points.Rows[index];
			row.Cells["Hinweis"].Value = "";
			row.Cells["Zusatz"].Value = "";
			row.Cells["ID"].Value = id;
			// Points taken from a reference attachment are marked with a tooltip on the ID cell.
			if( ipunktElement.isFromAttachment == true ) row.Cells["ID"].ToolTipText = "aus Referenz";
			row.Cells["N"].Value = ipunktElement.data.N;
			row.Cells["A"].Value = ipunktElement.data.A;
			row.Cells["Symbol"].Value = ipunktElement.symbol;
			row.Cells["Symbol"].ToolTipText = "Sachdatensatz: " + ipunktElement.tagSetName;
			// R is shown with the profile's Rformat. If the shown text parses to a different
			// number than the stored R, the formatting has changed the value, so the cell turns
			// bold and its tooltip shows the element's X coordinate.
			row.Cells["R"].Value = ipunktElement.data.R.cc_ToString( SettingsManager.Program.Data.CurrentSettingsProfile.Rformat );
			if( row.Cells["R"].Value.ToString().cc_ToDouble() != ipunktElement.data.R.ToString().Replace( ',', '.' ).cc_ToDouble() )
			{
				row.Cells["R"].ToolTipText = ipunktElement.p.X.ToString().Replace( ',', '.' );
				row.Cells["R"].Style.Font = new Font( dataGridView_Points.Font, FontStyle.Bold );
			}
			// The difference between the shown R and the element's X coordinate is rounded to 4
			// decimals; e.g. shown 100.12 with X 100.1234 gives -0.0034, so the cell turns gray
			// and Zusatz gains "[Abweichung R=-0.0034]". The decimal comma is replaced by a point.
			diff = Math.Round( row.Cells["R"].Value.ToString().cc_ToDouble() - ipunktElement.p.X, 4 );
			if( diff != 0 )
			{
				row.Cells["R"].ToolTipText = ipunktElement.p.X.ToString().Replace( ',', '.' );
				row.Cells["R"].Style.BackColor = Color.LightGray;
				row.Cells["Zusatz"].Value = row.Cells["Zusatz"].Value + "[Abweichung R=" + diff.ToString().Replace( ',', '.' ) + "]";
			}
			// H follows the same two checks as R, with the element's Y coordinate and Hformat.
			row.Cells["H"].Value = ipunktElement.data.H.cc_ToString( SettingsManager.Program.Data.CurrentSettingsProfile.Hformat );
			if( row.Cells["H"].Value.ToString().cc_ToDouble() != ipunktElement.data.H.ToString().Replace( ',', '.' ).cc_ToDouble() )
			{
				row.Cells["H"].ToolTipText = ipunktElement.p.Y.ToString().Replace( ',', '.' );
				row.Cells["H"].Style.Font = new Font( dataGridView_Points.Font, FontStyle.Bold );
			}
			diff = Math.Round( row.Cells["H"].Value.ToString().cc_ToDouble() - ipunktElement.p.Y, 4 );
			if( diff != 0 )
			{
				row.Cells["H"].ToolTipText = ipunktElement.p.Y.ToString().Replace( ',', '.' );
				row.Cells["H"].Style.BackColor = Color.LightGray;
				row.Cells["Zusatz"].Value = row.Cells["Zusatz"].Value + "[Abweichung H=" + diff.ToString().Replace( ',', '.' ) + "]";
			}
			row.Cells["Z"].Value = ipunktElement.data.Z.cc_ToString( SettingsManager.Program.Data.CurrentSettingsProfile.Zformat );
			// For Z the shown value is compared with the element's Z coordinate. In a 3D model a
			// rounded difference is flagged like R and H; in a 2D model the cell is marked dark
			// gray and bold, since there the height lives only in the tag data.
			if( row.Cells["Z"].Value.ToString().cc_ToDouble() != ipunktElement.p.Z.ToString().Replace( ',', '.' ).cc_ToDouble() )
			{
				if( peldabex.Model_is3d() == true )
				{
					diff = Math.Round( row.Cells["Z"].Value.ToString().cc_ToDouble() - ipunktElement.p.Z, 4 );
					if( diff != 0 )
					{
						row.Cells["Z"].ToolTipText = ipunktElement.p.Z.ToString().Replace( ',', '.' );
						row.Cells["Z"].Style.BackColor = Color.LightGray;
						row.Cells["Zusatz"].Value = row.Cells["Zusatz"].Value + "[Abweichung Z=" + diff.ToString().Replace( ',', '.' ) + "]";
					}
				}
				else
				{
					row.Cells["Z"].Style.BackColor = Color.LightSlateGray;
					row.Cells["Z"].ToolTipText = "2D-Datei, Z-Wert nur in den Sachdaten";
					row.Cells["Z"].Style.Font = new Font( dataGridView_Points.Font, FontStyle.Bold );
				}
			}
			// With zEmptyIn2D on, a stored Z of exactly 0 is shown as an empty cell; this runs
			// after the comparison above and checks only the setting and the value.
			if( SettingsManager.Program.Data.CurrentSettingsProfile.zEmptyIn2D == true &&
				ipunktElement.data.Z == 0 ) row.Cells["Z"].Value = "";
			row.Cells["W"].Value = ipunktElement.data.W.cc_ToString( SettingsManager.Program.Data.CurrentSettingsProfile.Wformat );
			// For W the tooltip gets the element's Z coordinate when formatting changes the value.
			if( row.Cells["W"].Value.ToString().cc_ToDouble() != ipunktElement.data.W.ToString().Replace( ',', '.' ).cc_ToDouble() )
			{
				row.Cells["W"].ToolTipText = ipunktElement.p.Z.ToString().Replace( ',', '.' );
			}
			// The second W check compares the shown text with the element's w value as a string
			// with a decimal point; only a non-zero difference after rounding to 4 decimals marks
			// the cell and adds to Zusatz.
			if( row.Cells["W"].Value.ToString() != ipunktElement.w.ToString().Replace( ',', '.' ) )
			{
				diff = Math.Round( row.Cells["W"].Value.ToString().cc_ToDouble() - ipunktElement.w, 4 );
				if( diff != 0 )
				{
					row.Cells["W"].ToolTipText = ipunktElement.p.Z.ToString().Replace( ',', '.' );
					row.Cells["W"].Style.BackColor = Color.LightGray;
					row.Cells["Zusatz"].Value = row.Cells["Zusatz"].Value + "[Abweichung W=" + diff.ToString().Replace( ',', '.' ) + "]";
				}
			}
			row.Cells["Modell"].Value = ipunktElement.element.ModelReference.Name.ToString();
			row.Cells["Zeichnung"].Value = ipunktElement.element.ModelReference.DesignFile.FullName;
			if( ipunktElement.isFromAttachment == true ) row.Cells["Zeichnung"].ToolTipText = "Referenzdazei";
			// Storing the element in the row Tag is what dataGridView_Points_SetRowActive later
			// depends on.
			row.Tag = ipunktElement;
			//Datenbankverknüpfung
			if( ipunktElement.element.HasAnyDatabaseLinks( MsdDatabaseLinkage.msdDatabaseLinkageAll, 0 ) == true )
			{
				// All database links of the element are joined into comma-separated lists; e.g.
				// two links with Mslink 5 and 7 give "5,7" after the trailing comma is trimmed.
				DatabaseLink[] links = ipunktElement.element.GetDatabaseLinks( MsdDatabaseLinkage.msdDatabaseLinkageAll, 0 );
				string MSLinks = "";
				string EntityNumber = "";
				string DatabaseType = "";
				foreach( DatabaseLink link in links )
				{
					MSLinks = MSLinks + link.Mslink + ",";
					DatabaseType = DatabaseType + link.DatabaseType + ",";
					EntityNumber = EntityNumber + link.EntityNumber + ",";
				}
				MSLinks = MSLinks.TrimEnd( ',' );
				DatabaseType = DatabaseType.TrimEnd( ',' );
				EntityNumber = EntityNumber.TrimEnd( ',' );

				row.Cells["DB"].Value = MSLinks;
				// The cell's Tag and tooltip hold the database types on the first line and the
				// entity numbers on the second, in the same order as the MSLink values.
				row.Cells["DB"].Tag = DatabaseType + "\n" + EntityNumber;
				row.Cells["DB"].ToolTipText = DatabaseType + "\n" + EntityNumber;
			}
			else row.Cells["DB"].Value = "";
		}

		/// <summary>
		/// Fills the two lists for the selected point: listView_toPoint with elements tied to it by
		/// graphic group, named group or foreign tags, and listView_Links with its URL, XData and
		/// database links, each group box getting a header text.
		/// </summary>
		private void punktDataInLinkList( ipunktElement iEle )
		{
			string head;

			//in den Listen groupBox_toPoint 
			//und groupBox_Links prüfen
			head = "zu Punkt [" + iEle.data.N + "] ";
			listView_toPoint.Items.Clear();
			// The named group is looked up by the point number N in the active model.
			NamedGroupElement ng = peldabex.ActiveModelReference().GetNamedGroup( iEle.data.N );
			string ngName = "";
			//mit Namensgruppe
			if( ng is object ) ngName = "";
			else
			{
				// The header gains the "ben.Gruppe" part with N only when that lookup returns
				// null.
				ngName = iEle.data.N;
				head += " ben.Gruppe: \t[" + ngName + "]";
			}

			ElementEnumerator graphicGroupEles = null;
			// Graphic group 0 means the element is in no graphic group, so the scan runs only for
			// a group number other than 0.
			if( iEle.element.GraphicGroup != 0 )
			{
				head += " Gruppennummer: \t[" + iEle.element.GraphicGroup + "]";
				//Elemente der gleichen Gruppennummer
				ElementScanCriteria scanCriteria = new ElementScanCriteria();
				scanCriteria.ExcludeNonGraphical();
				scanCriteria.IncludeOnlyGraphicGroup( iEle.element.GraphicGroup );
				graphicGroupEles = iEle.element.ModelReference.Scan( scanCriteria );
				while( graphicGroupEles.MoveNext() )
				{
					// The point element itself is skipped so only the other members of the group
					// are listed.
					if( iEle.element.ID == graphicGroupEles.Current.ID ) continue;
					listView_toPoint.Items.Add( graphicGroupEles.Current.ID.ToString() );
					listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add( peldabex.TypeNum2Name( graphicGroupEles.Current ) );
					listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add( peldabex.Element_Cellname( graphicGroupEles.Current ) + peldabex.Element_Text( graphicGroupEles.Current ) );
				}
			}

			ElementEnumerator namedGroupEles = null;
			if( ng is object )
			{
				// Named group members are listed with an extra column "NG=" and the group name; a
				// null result from the helper simply adds nothing.
				namedGroupEles = elementGetElementEnumNamedGroupEles( iEle.element, ng.Name );
				if( namedGroupEles != null )
				{
					while( namedGroupEles.MoveNext() )
					{
						listView_toPoint.Items.Add( namedGroupEles.Current.ID.ToString() );
						listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add( peldabex.TypeNum2Name( namedGroupEles.Current ) );
						listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add( peldabex.Element_Cellname( namedGroupEles.Current ) + peldabex.Element_Text( namedGroupEles.Current ) );
						listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add( "NG=" + ng.Name );
					}
				}
			}

			if( iEle.element.HasAnyTags == true )
			{
				foreach( TagElement tag in iEle.element.GetTags() )
				{
					// Tags from the profile's own tag set (name compared case-insensitively) are
					// skipped; only tags of other tag sets are listed.
					if( tag.TagSetName.ToUpper() == SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name.ToUpper() ) continue;
					listView_toPoint.Items.Add( tag.ID.ToString() );
					ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
					subItem.Text = tag.TagSetName;
					listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add( peldabex.TypeNum2Name( tag ) );
					// The sub-items end up as type name, tag set name, then definition name "="
					// value, after the tag ID in the first column.
					listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add( subItem );
					listView_toPoint.Items[listView_toPoint.Items.Count - 1].SubItems.Add( tag.TagDefinitionName.ToString() + "=" + tag.Value.ToString() );
				}
			}
			groupBox_toPoint.Text = head;

			//in der Liste groupBox_toPoint die Verweise zum (ges.) Pkt
			head = "Links zu ID [" + iEle.element.ID.ToString() + "] ";
			listView_Links.Items.Clear();
			// The element's URL is the first entry when present.
			if( iEle.element.URL != null ) listView_Links.Items.Add( iEle.element.URL );
			if( iEle.element.HasAnyXData() == true )
			{
				// Only XData stored under the "jalradex" application name is listed.
				foreach( XDatum xd in iEle.element.GetXData( "jalradex" ) )
				{
					XDatum datum = xd;
					listView_Links.Items.Add( datum.Type.ToString() );
					listView_Links.Items[listView_Links.Items.Count - 1].SubItems.Add( datum.Value.ToString() );
				}
			}
			if( iEle.element.HasAnyDatabaseLinks( MsdDatabaseLinkage.msdDatabaseLinkageAll, 0 ) == true )
			{
				// Each database link adds a row of type, entity number and MSLink.
				DatabaseLink[] links = iEle.element.GetDatabaseLinks( MsdDatabaseLinkage.msdDatabaseLinkageAll, 0 );
				foreach( DatabaseLink link in links )
				{
					listView_Links.Items.Add( link.DatabaseType.ToString() );
					listView_Links.Items[listView_Links.Items.Count - 1].SubItems.Add( link.EntityNumber.ToString() );
					listView_Links.Items[listView_Links.Items.Count - 1].SubItems.Add( link.Mslink.ToString() );
				}
			}
			groupBox_Links.Text = head;
		}

		/// <summary>
		/// Scans the model's control element cache for a named group whose name matches NGname
		/// exactly (case-sensitive) and returns an enumerator over its members. The scan starts
		/// only if the element belongs to at least one named group and runs once per such group;
		/// null results when none match or the element is in no named group.
		/// </summary>
		private ElementEnumerator elementGetElementEnumNamedGroupEles( Element element, string NGname )
		{
			NamedGroupElements ngs = element.GetContainingNamedGroups();
			foreach( NamedGroupElement ngEle in ngs )
			{
				ElementScanCriteria scanCrit = new ElementScanCriteria();
				ElementEnumerator eleEnum = null;
				eleEnum = element.ModelReference.ControlElementCache.Scan( scanCrit );
				while( eleEnum.MoveNext() )
				{
					if( eleEnum.Current.IsNamedGroupElement() == true )
					{
						if( eleEnum.Current.AsNamedGroupElement().Name == NGname ) return eleEnum.Current.AsNamedGroupElement().GetElements( true, MsdMemberTraverseType.msdMemberTraverseSimple, false );
					}
				}
			}
			return null;

		}
		/// <summary>
		/// Returns the first named group containing the element whose name matches NGname
		/// case-insensitively, or null if there is none.
		/// </summary>
		private NamedGroupElement elementGetElementNamedGroup( Element element, string NGname )
		{
			NamedGroupElements ngs = element.GetContainingNamedGroups();
			foreach( NamedGroupElement ngEle in ngs )
			{
				if( ngEle.Name.ToUpper() == NGname.ToUpper() ) return ngEle;
			}
			return null;
		}

		private void punktDataInToPointList( ipunktElement iEle )
		{
			listView_toPoint.Items.Clear();
			if( iEle.element.GraphicGroup != 0 )
			{
				ModelReference mo = peldabex.ActiveModelReference();
			}
		}
		private void punktShowAll( ipunktElement iEle )
		{
		}
		private void punktZoom( ipunktElement iEle )
		{
			// Zooms to the point's coordinates through the Point3d overload.
			punktZoom( iEle.p );
		}
		private void punktSelect( ipunktElement iEle )
		{
			// Clears the current selection in the active model, then selects only the point's
			// element.
			ModelReference model = peldabex.ActiveModelReference();
			model.UnselectAllElements();
			model.SelectElement( iEle.element, false );
		}
		private void punktPointInfos( ipunktElement iEle )
		{

		}
		private void punktInfo( ipunktElement iEle )
		{

		}
		/// <summary>
		/// Every tag set of the active design file whose name matches case-insensitively captions
		/// the labels, so with several matches the last one processed decides.
		/// </summary>
		private void tagSetPromptsInLabels( string tagSetName )
		{
			foreach( TagSet ofile in Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveDesignFile.TagSets )
			{
				if( ofile.Name.ToUpper() == tagSetName.ToUpper() ) tagSetPromptsInLabels( ofile );
			}
		}


		/// <summary>
		/// Each definition named A to Z (case-insensitive) sets the matching label to its prompt
		/// plus ":" or, for an empty prompt, to a fixed German caption, and stores its default
		/// value in the matching text box's Tag. Definitions with other names are ignored.
		/// </summary>
		private void tagSetPromptsInLabels( TagSet tagSet )
		{
			foreach( TagDefinition tagDefinition in tagSet.TagDefinitions )
			{
				switch( tagDefinition.Name.ToUpper() )
				{
					case "A":
						if( tagDefinition.Prompt != "" ) label_A.Text = tagDefinition.Prompt + ":";
						else label_A.Text = "PArt-Code:";
						textBox_A.Tag = tagDefinition.DefaultValue;
						break;
					case "B":
						if( tagDefinition.Prompt != "" ) label_B.Text = tagDefinition.Prompt + ":";
						else label_B.Text = "Bedingungen:";
						textBox_B.Tag = tagDefinition.DefaultValue;
						break;
					case "C":
						if( tagDefinition.Prompt != "" ) label_C.Text = tagDefinition.Prompt + ":";
						else label_C.Text = "Katalogkurzname:";
						textBox_C.Tag = tagDefinition.DefaultValue;
						break;
					case "D":
						if( tagDefinition.Prompt != "" ) label_D.Text = tagDefinition.Prompt + ":";
						else label_D.Text = "Datum:";
						textBox_D.Tag = tagDefinition.DefaultValue;
						break;
					case "E":
						if( tagDefinition.Prompt != "" ) label_E.Text = tagDefinition.Prompt + ":";
						else label_E.Text = "Ebene:";
						textBox_E.Tag = tagDefinition.DefaultValue;
						break;
					case "F":
						if( tagDefinition.Prompt != "" ) label_F.Text = tagDefinition.Prompt + ":";
						else label_F.Text = "Flag-Digi:";
						textBox_F.Tag = tagDefinition.DefaultValue;
						break;
					case "G":
						if( tagDefinition.Prompt != "" ) label_G.Text = tagDefinition.Prompt + ":";
						else label_G.Text = "Größe in m:";
						textBox_G.Tag = tagDefinition.DefaultValue;
						break;
					case "H":
						if( tagDefinition.Prompt != "" ) label_H.Text = tagDefinition.Prompt + ":";
						else label_H.Text = "Hochwert:";
						textBox_H.Tag = tagDefinition.DefaultValue;
						break;
					case "I":
						if( tagDefinition.Prompt != "" ) label_I.Text = tagDefinition.Prompt + ":";
						else label_I.Text = "lfd.Nr.:" + Environment.NewLine + "der Koordinate";
						textBox_I.Tag = tagDefinition.DefaultValue;
						break;
					case "J":
						if( tagDefinition.Prompt != "" ) label_J.Text = tagDefinition.Prompt + ":";
						else label_J.Text = "Anz.der Digi- talisierungen:";
						textBox_J.Tag = tagDefinition.DefaultValue;
						break;
					case "K":
						if( tagDefinition.Prompt != "" ) label_K.Text = tagDefinition.Prompt + ":";
						else label_K.Text = "ext.BZSN Shlüssel::";
						textBox_K.Tag = tagDefinition.DefaultValue;
						break;
					case "L":
						if( tagDefinition.Prompt != "" ) label_L.Text = tagDefinition.Prompt + ":";
						else label_L.Text = "Lageklasse:";
						textBox_L.Tag = tagDefinition.DefaultValue;
						break;
					case "M":
						if( tagDefinition.Prompt != "" ) label_M.Text = tagDefinition.Prompt + ":";
						else label_M.Text = "Höhenklasse:";
						textBox_M.Tag = tagDefinition.DefaultValue;
						break;
					case "N":
						if( tagDefinition.Prompt != "" ) label_N.Text = tagDefinition.Prompt + ":";
						else label_N.Text = "Punktnummer:";
						textBox_N.Tag = tagDefinition.DefaultValue;
						break;
					case "O":
						if( tagDefinition.Prompt != "" ) label_O.Text = tagDefinition.Prompt + ":";
						else label_O.Text = "Linien:";
						textBox_O.Tag = tagDefinition.DefaultValue;
						break;
					case "P":
						if( tagDefinition.Prompt != "" ) label_P.Text = tagDefinition.Prompt + ":";
						else label_P.Text = "Dateipfad:";
						textBox_P.Tag = tagDefinition.DefaultValue;
						break;
					case "Q":
						if( tagDefinition.Prompt != "" ) label_Q.Text = tagDefinition.Prompt + ":";
						else label_Q.Text = "Bearbeiter:";
						textBox_Q.Tag = tagDefinition.DefaultValue;
						break;
					case "R":
						if( tagDefinition.Prompt != "" ) label_R.Text = tagDefinition.Prompt + ":";
						else label_R.Text = "Rechtswert:";
						textBox_R.Tag = tagDefinition.DefaultValue;
						break;
					case "S":
						if( tagDefinition.Prompt != "" ) label_S.Text = tagDefinition.Prompt + ":";
						else label_S.Text = "Frei1:";
						textBox_S.Tag = tagDefinition.DefaultValue;
						break;
					case "T":
						if( tagDefinition.Prompt != "" ) label_T.Text = tagDefinition.Prompt + ":";
						else label_T.Text = "Frei2:";
						textBox_T.Tag = tagDefinition.DefaultValue;
						break;
					case "U":
						if( tagDefinition.Prompt != "" ) label_U.Text = tagDefinition.Prompt + ":";
						else label_U.Text = "Frei3:";
						textBox_U.Tag = tagDefinition.DefaultValue;
						break;
					case "V":
						if( tagDefinition.Prompt != "" ) label_V.Text = tagDefinition.Prompt + ":";
						else label_V.Text = "Frei4:";
						textBox_V.Tag = tagDefinition.DefaultValue;
						break;
					case "W":
						if( tagDefinition.Prompt != "" ) label_W.Text = tagDefinition.Prompt + ":";
						else label_W.Text = "Winkel:";
						textBox_W.Tag = tagDefinition.DefaultValue;
						break;
					case "X":
						if( tagDefinition.Prompt != "" ) label_X.Text = tagDefinition.Prompt + ":";
						else label_X.Text = "Rechtswert" + Environment.NewLine + "Verzerrung:";
						textBox_X.Tag = tagDefinition.DefaultValue;
						break;
					case "Y":
						if( tagDefinition.Prompt != "" ) label_Y.Text = tagDefinition.Prompt + ":";
						else label_Y.Text = "Hochwert" + Environment.NewLine + "Verzerrung:";
						textBox_Y.Tag = tagDefinition.DefaultValue;
						break;
					case "Z":
						if( tagDefinition.Prompt != "" ) label_Z.Text = tagDefinition.Prompt + ":";
						else label_Z.Text = "Höhe:";
						textBox_Z.Tag = tagDefinition.DefaultValue;
						break;
				}
			}
		}
	}
}
