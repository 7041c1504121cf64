// Stand-in for TextMeshPro: the base class of a text field's input validator. Not TextMeshPro's code.
namespace TMPro
{
    public abstract class TMP_InputValidator
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
