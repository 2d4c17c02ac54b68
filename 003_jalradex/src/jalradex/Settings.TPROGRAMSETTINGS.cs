/*
 * Declares value-type records for use with the MicroStation interop. TagFieldAttributes describes
 * one tag field, and ipunktData holds one point's attribute texts, distances and coordinates.
 * ipunktDefaultAttributes nests a TagFieldAttributes together with further fields. Because these
 * are structs, assignment copies them. Their default value has null strings, zero numbers and null
 * nullables.
 */
using Bentley.Interop.MicroStationDGN;
using jalradex.Framework;
using System;
using System.Xml.Serialization;

namespace jalradex
{
    public struct TPROGRAMSETTINGS
    {
        public int VariableA;
        public double WertB;
        public string TextC;
    }

    /// <summary>
    /// Visible and Type are nullable, so they can carry no value at all. Confirm and Standard
    /// default to false.
    /// </summary>
    public struct TagFieldAttributes
    {
        public string Field;
        public string Prompt;
        public bool? Visible;

        /// <summary>
        /// Uses the interop's tag-type enum. Null means no type is given.
        /// </summary>
        public MsdTagType? Type;
        public string Variable;
        public bool Confirm;
        public bool Standard;
        public string StandardValue;
    }

    /// <summary>
    /// Most members are text. H, R, W, X and Y are double, and Z is double?, so a point can have no
    /// Z value.
    /// </summary>
    public struct ipunktData
    {
        public string A; // Pkt Nr
        public string B; // Stadium / Beobachtungstyp
        public string C; // Beobachtung Grundzustand Ja / Nein
        public string D; // Symbol 
        public string E; // Horiziontalrichtung
        public string F; // Höhenrichtung
        public string G; // Hinweis
        public double H; // Schrägstrecke
        public string I; // Datum_Erfassung
        public string J; // Beobachtungszeitstempel
        public string K; // Aenderungszeitstempel
        public string L; // Benutzer
        public string M; // Bemerkung
        public string N; // Prüflisten ID   
        public string O; // Messversuchnummer
        public string P; // art
        public string Q; // stand
        public double R;    // Horizontalstrecke
        public string S; // Qualitaet_Position
        public string T; // Qualitaet_Hoehe
        public string U; // Art_Datei
        public string V; // Hinweistext aus CEL
        public double W;    // POINT_2D COMPUTED DISTANCE
        public double X;    // Point_X
        public double Y;    // Point_Y
        public double? Z; // Point_Z
    }

    /// <summary>
    /// The two-letter members are kept as declared. Only txj is nullable, using the interop's
    /// text-justification enum.
    /// </summary>
    public struct ipunktDefaultAttributes
    {
        /// <summary>
        /// This is a nested struct, so copying an ipunktDefaultAttributes also copies these field
        /// attributes.
        /// </summary>
        public TagFieldAttributes fieldAttr;
        public string ft;
        public string th;
        public string tw;
        public MsdTextJustification? txj;
        public double dx;
        public double dy;
        public double dz;
        public double aa;
        public string lv;
        public string co;
        public string wt;
        public string lc;
    }
}
