// Stand-in for Crestron's runtime (Crestron.Logos.SplusLibrary): the SIMPL+ functions the OBRITRA
// module calls, with SIMPL+'s 1-based, case-sensitive string rules.
using System;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue(int value) => value != 0;

        public static int BoolToInt(bool value) => value ? 1 : 0;

        public static ushort LowWord(uint value) => (ushort)value;

        public static int Length(CrestronString source) => source.Value.Length;

        public static int Length(BufferInput source) => source.Value.Length;

        // 1-based position of the first match at or after start, 0 when there is none.
        public static int Find(CrestronString match, CrestronString source, int start = 1)
        {
            start = Math.Max(start, 1);
            if (start > source.Value.Length) return 0;
            return source.Value.IndexOf(match.Value, start - 1, StringComparison.Ordinal) + 1;
        }

        // count characters from the 1-based start, cut at the end; "" past the end.
        public static CrestronString Mid(CrestronString source, int start, int count)
        {
            start = Math.Max(start, 1);
            if (count <= 0 || start > source.Value.Length) return "";
            return source.Value.Substring(start - 1, Math.Min(count, source.Value.Length - start + 1));
        }

        // The first run of digits, whatever comes before it; 0 when there is none.
        public static int Atoi(CrestronString source)
        {
            string s = source.Value;
            int i = 0, value = 0;
            while (i < s.Length && !char.IsAsciiDigit(s[i])) i++;
            for (; i < s.Length && char.IsAsciiDigit(s[i]); i++) value = value * 10 + (s[i] - '0');
            return value;
        }

        // Removes and returns the buffer up to and including the delimiter, waiting for it to come.
        public static CrestronString Gather(CrestronString delimiter, BufferInput buffer) => buffer.Gather(delimiter.Value);

        public static void SetArray(CrestronString[] array, CrestronString value)
        {
            foreach (var element in array) element.UpdateValue(value);
        }

        public static void SetArray(ref ushort[] array, ushort value) => Array.Fill(array, value);

        // SIMPL+ arrays hold one element more than declared: index 0 is not counted.
        public static int GetNumArrayRows(Array array) => array.Length - 1;
    }
}
