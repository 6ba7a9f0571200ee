/*
 * Feedback window for the "composer" board, using the base form's default services, browser and
 * logger.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Quasario.Designer.Feedback
{
    public class ComposerFeedbackForm : FeedbackForm
    {
        public ComposerFeedbackForm() : base(null, null, null) { }

        protected override string BoardName => "composer";
    }
}
