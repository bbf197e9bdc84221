/*
 * Builds the application's dependency container around a COM session, taken from a newly created
 * CSS_ServerClass, and the user service looked up through that session. Register must run before
 * any Resolve, because nothing is registered until then. It wraps the COM user in User, registers
 * the container itself as IContainer so pickers can resolve their own views, and maps each service
 * interface to its implementation. Dispose releases both references once, where they are COM
 * objects, guarded by disposedValue.
 */
using System;
using TinyIoC;
using CIA_CSS;
using CSS_User;
using EvneRix.Core;
using System.Runtime.InteropServices;
using EvneRix.Services;
using EvneRix.ProfileEdit;
using EvneRix.SecureID;
using EvneRix.Main;
using EvneRix.ProviderSearch;
using EvneRix.VerifierSearch;

namespace EvneRix
{
    class Container : IContainer, IDisposable
    {
        readonly TinyIoCContainer container;
        private ICSS_Session session;
        private ICSS_User user;
        bool disposedValue = false;

        public Container()
        {
            container = new TinyIoCContainer();
            var css = new CSS_ServerClass();
            session = css.Session;
        }

        public void Register()
        {
            container.Register(session);

            // The user service is looked up by ProgID through the session; the as cast yields null
            // rather than throwing if the object is not an ICSS_User.
            user = session.FindServiceByProgID("CSS_User.User") as ICSS_User;

            container.Register<IUser>(new User(user));
            container.Register<IContainer>(this);
            // Interface mappings without AsMultiInstance get TinyIoC's default lifetime for them,
            // which is one shared instance per container.
            container.Register<INotificationService,MessageBoxNotificationService>();
            container.Register<IDataValidation, DataValidation>();
            container.Register<IProviderProfileService, ProviderProfileService>();
            container.Register<IDialogService, DialogService>();
            container.Register<IAuditLog, AuditLog>();
            // AsMultiInstance makes every Resolve build a new object, so each edit gets its own
            // modification service and each dialog below gets a fresh form and presenter.
            container.Register<IProfileModificationService, ProfileModificationService>().AsMultiInstance();
            container.Register<ISecureIdentityProvider, CertStoreSecureIdProvider>();
            container.Register<ISecondFactorAuthService, SecondFactorAuthService>();
            container.Register<IProviderSearchService, ProviderSearchService>();
            container.Register<IVerifierSearchService, VerifierSearchService>();
            container.Register<IProviderPicker, ProviderPicker>();
            container.Register<IVerifierPicker, VerifierPicker>();
            
            container.Register<ProviderSearchPresenter>().AsMultiInstance();
            container.Register<VerifierSearchPresenter>().AsMultiInstance();

            container.Register<IProviderSearchView, ProviderSearchView>().AsMultiInstance();
            container.Register<IVerifierSearchView, VerifierSearchView>().AsMultiInstance();
            container.Register<MainPresenter>().AsMultiInstance();
            container.Register<IProfileEditView, ProfileEditView>().AsMultiInstance();
        }

        public void RegisterInstance<T>(T instance) where T : class
        {
            container.Register(instance);
        }

        public T Resolve<T>() where T : class
        {
            return container.Resolve<T>();
        }

        public object Resolve(Type type)
        {
            return container.Resolve(type);
        }   

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Releases the references taken in the constructor and in Register, where they are
                // COM objects; disposedValue turns any later Dispose or finalizer call into a no-op.
                if (this.user != null && Marshal.IsComObject(this.user)) Marshal.ReleaseComObject(this.user);
                if (this.session != null && Marshal.IsComObject(this.session)) Marshal.ReleaseComObject(this.session);
                this.session = null;
                this.user = null;
                disposedValue = true;
            }
        }

        ~Container()
        {
           Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
