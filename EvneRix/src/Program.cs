/*
 * The program's start: builds the container around the host session, shows the main window with
 * its presenter attached, and disposes the container when the window closes.
 */
using System;
using System.Windows.Forms;
using EvneRix.Forms;
using EvneRix.Main;

namespace EvneRix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            using (var container = new Container())
            {
                container.Register();
                var view = container.Resolve<MainView>();
                container.RegisterInstance<IMainView>(view);
                var presenter = container.Resolve<MainPresenter>();
                view.Presenter = presenter;
                presenter.AttachView(view);
                Application.Run(view);
            }
        }
    }
}
