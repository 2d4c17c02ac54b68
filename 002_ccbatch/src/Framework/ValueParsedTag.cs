/*
 * Pairs a raw value with a parsed form and any tag; ToString returns only Value, so lists show the
 * raw value.
 */
namespace cc_batch.Framework
{
	public class ValueParsedTag
	{
		public string Value { get; set; }
		public string Parsed { get; set; }
		public object Tag { get; set; }
		public ValueParsedTag()
		{ }
		public ValueParsedTag(string value, string parsed="",object tag = null)
		{
			this.Value = value;
			this.Parsed = parsed;
			this.Tag = tag;
		}
		public override string ToString()
		{
			return this.Value;
		}
	}
}
