using System;
using System.Threading;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.SubscriptionServices;

namespace Quasario.Designer
{
    /// <summary>
    /// Composer Pro's start: the full designer, DesignerForm with all its views, behind the same
    /// checks as Composer HE's start.
    /// </summary>
    public class ComposerProApp : DesignerApp
    {
        [STAThread]
        private static void Main()
        {
            C4System.Instance.PreInitialize();
            Quasario.Features.Feature.Initialize(new Quasario.Features.FeatureFlag(LogManager.GetLogger(typeof(ComposerProApp))));
            MutexManager.AddMutex(C4Application.C4ComposerPro, null);

            LogManager.Configure();
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.ApplicationExit += new EventHandler(Application_Exit);

            if (Subscription.VerifySubscription(ActivationService.ProductType.Pro))
            {
                m_mainForm = new DesignerForm();
                Application.Run(m_mainForm);
            }

            SSDP.Stop();
            SDDP.Stop();
        }
    }
}
