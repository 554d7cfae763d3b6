namespace TMPro
{
    [System.Serializable]
    /// <summary>
    /// Numeric Input Validator - Only allows for digits (0-9) to be entered.
    /// </summary>
    public class TMP_DigitValidator : TMP_InputValidator
    {
        // Validation function which returns the validated character.
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Only ASCII 0 to 9 pass, so other Unicode digits are rejected.
            if (ch >= '0' && ch <= '9')
            {
                text += ch;
                pos += 1;
                return ch;
            }

            // Returning char 0 rejects the character and leaves text and pos unchanged.
            return (char)0;
        }
    }
}
