/*
 * Feedback window for the "driver" board, using the base form's default services, browser and
 * logger.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Quasario.Designer.Feedback
{
    public class DriverFeedbackForm : FeedbackForm
    {
        public DriverFeedbackForm() : base(null,null,null) { }

        protected override string BoardName => "driver";
    }
}
