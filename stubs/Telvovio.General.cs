// Stand-in for the Telvovio platform's value types (Telvovio.General): GString, GInt16, GDecimal, GDate,
// their JSON form and GNonFatalException, with only the members that src/ uses.
using System;
using Newtonsoft.Json;

namespace Telvovio.General
{
    [JsonConverter(typeof(GValueConverter))]
    public class GString
    {
        public GString(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public bool IsNullOrEmpty => string.IsNullOrEmpty(Value);

        public static GString Parse(string value) => new GString(value);

        public GString Trim() => new GString(Value?.Trim());

        public override string ToString() => Value;

        public override bool Equals(object obj) => obj is GString other && other == this;

        public override int GetHashCode() => Value == null ? 0 : Value.GetHashCode();

        public static implicit operator GString(string value) => value == null ? null : new GString(value);

        // explicit: an implicit one makes == with a string literal ambiguous with String's own operator
        public static explicit operator string(GString value) => value?.Value;

        public static bool operator ==(GString a, GString b) => a?.Value == b?.Value;

        public static bool operator !=(GString a, GString b) => !(a == b);

        public static GString operator +(GString a, GString b) => new GString(a?.Value + b?.Value);
    }

    [JsonConverter(typeof(GValueConverter))]
    public class GInt16
    {
        public GInt16(short value)
        {
            Value = value;
        }

        public short Value { get; }

        public static GInt16 Parse(short value) => new GInt16(value);

        public override bool Equals(object obj) => obj is GInt16 other && other == this;

        public override int GetHashCode() => Value;

        public static implicit operator GInt16(short value) => new GInt16(value);

        public static bool operator ==(GInt16 a, GInt16 b) => a?.Value == b?.Value;

        public static bool operator !=(GInt16 a, GInt16 b) => !(a == b);
    }

    [JsonConverter(typeof(GValueConverter))]
    public class GDecimal
    {
        public decimal Value { get; private set; }

        public static GDecimal Parse(decimal value) => new GDecimal { Value = value };
    }

    [JsonConverter(typeof(GValueConverter))]
    public class GDate
    {
        public GDate(DateTime value)
        {
            Value = value;
        }

        public DateTime Value { get; }
    }

    // reads and writes the G value types as plain JSON values
    public class GValueConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) =>
            objectType == typeof(GString) || objectType == typeof(GInt16) || objectType == typeof(GDecimal) || objectType == typeof(GDate);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            switch (value)
            {
                case GString s: writer.WriteValue(s.Value); break;
                case GInt16 i: writer.WriteValue(i.Value); break;
                case GDecimal d: writer.WriteValue(d.Value); break;
                case GDate t: writer.WriteValue(t.Value); break;
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            if (objectType == typeof(GInt16))
                return new GInt16(Convert.ToInt16(reader.Value));
            if (objectType == typeof(GDecimal))
                return GDecimal.Parse(Convert.ToDecimal(reader.Value));
            if (objectType == typeof(GDate))
                return new GDate(Convert.ToDateTime(reader.Value));
            return new GString(Convert.ToString(reader.Value));
        }
    }

    public class GNonFatalException : Exception
    {
        public GNonFatalException(string message) : base(message)
        {
        }
    }
}
