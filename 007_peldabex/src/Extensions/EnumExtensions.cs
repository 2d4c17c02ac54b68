/*
 * Maps element types from the DgnPlatformNET and interop APIs onto AllElementTypeEnum, and turns
 * enum values into display text. The type-name helpers convert first and then read the value's
 * Description attribute, falling back to the member name when the attribute is absent.
 */
using System;
using Bentley.DgnPlatformNET.Elements;
using System.ComponentModel;
using System.Linq;

using peldabex.Utilities;
using peldabex.Utilities.COM;
using peldabex.Enums;

namespace peldabex.Extensions
{
	public static class EnumExtensions
	{
		public static AllElementTypeEnum ToAllElementTypeEnum(this Element element)
		{
			// Only LineElement is recognised; every other element yields None.
			if (element is LineElement)
			{
				return AllElementTypeEnum.Line;
			}
			return AllElementTypeEnum.None;
		}

		public static AllElementTypeEnum ToAllElementTypeEnum(this Bentley.DgnPlatformNET.MSElementType type)
		{
			// This is a plain numeric cast, so the result is only meaningful where
			// AllElementTypeEnum uses the same numbers as the source enum.
			return (AllElementTypeEnum)type;
		}

		public static AllElementTypeEnum ToAllElementTypeEnum(this Bentley.Interop.MicroStationDGN.MsdElementType type)
		{
			return (AllElementTypeEnum)type;
		}

		public static string TypeName(this Bentley.DgnPlatformNET.MSElementType type)
		{
			return ToAllElementTypeEnum(type).GetDescription();
		}

		public static string TypeName(this Bentley.Interop.MicroStationDGN.MsdElementType type)
		{
			return ToAllElementTypeEnum(type).GetDescription();
		}

		public static string TypeName(this AllElementTypeEnum type)
		{
			return type.GetDescription();
		}

		public static string GetDescription(this Enum value)
		{
			if (value == null)
			{
				return null;
			}

			string description = value.ToString();
			// The Description attribute is read from the field whose name equals the value's text;
			// when one is present it replaces the member name.
			DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(description).GetCustomAttributes(typeof(DescriptionAttribute), false);
			if (!attributes.Any())
			{
				return description;
			}

			return attributes[0].Description;
		}
	}
}
