using System.Windows.Forms;

namespace Pelmevia.Mobile.CustomControl
{
    /// <summary>
    /// A text box that takes only a number: digits, one decimal point and a leading minus sign.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            bool bAllowed = char.IsDigit(c) || char.IsControl(c)
                || (c == '.' && !Text.Contains("."))
                || (c == '-' && SelectionStart == 0 && !Text.Contains("-"));
            e.Handled = !bAllowed;
            base.OnKeyPress(e);
        }
    }
}
