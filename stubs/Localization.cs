// Stands in for the game's TaleWorlds.Localization: a text with its string id, untranslated.
using System.Text.RegularExpressions;

namespace TaleWorlds.Localization
{
    public class TextObject
    {
        private static readonly Regex LeadingId = new Regex(@"^\{=[^}]*\}");
        private readonly string _value;

        public TextObject(string value)
        {
            _value = value;
        }

        // The text with its leading {=ID} tag taken off and nothing else changed.
        public override string ToString()
        {
            return LeadingId.Replace(_value, "");
        }
    }
}
