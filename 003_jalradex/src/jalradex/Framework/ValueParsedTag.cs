/*
 * Pairs a Value string with a Parsed string and an arbitrary Tag object. ToString shows only
 * Value.
 */
namespace jalradex.Framework
{
    public class ValueParsedTag
    {
        public string Value { get; set; }
        public string Parsed { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. This one leaves all three
        /// members null.
        /// </summary>
        public ValueParsedTag()
        {
        }

        public ValueParsedTag(string value, string parsed = "", object tag = null)
        {
            Value = value;
            Parsed = parsed;
            Tag = tag;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
