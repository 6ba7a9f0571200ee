// The documentation editor's text box: a RichTextBox (printing is not called).
namespace ExtendedRichTextBox
{
    public class RichTextBoxPrintCtrl : System.Windows.Forms.RichTextBox
    {
    }
}
