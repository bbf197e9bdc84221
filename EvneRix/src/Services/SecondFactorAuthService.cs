/*
 * Asks the host for its second-factor COM service, first by ProgID and then by class id. It calls
 * that service's Authorize method through late binding and returns the answer cast to
 * AuthenticationStatus.
 */
using System;
using EvneRix.Core;


namespace EvneRix.Services
{
    internal class SecondFactorAuthService : ISecondFactorAuthService
    {
        private readonly CIA_CSS.ICSS_Session session;

        public SecondFactorAuthService(CIA_CSS.ICSS_Session session, IUser user)
        {
            this.session = session;
            this.User = user;
        }

        public IUser User { get; }
        public AuthenticationStatus Authorize()
        {
            var com = session.FindServiceByProgID("SELBEVO.AUTHSVC");
            if (com == null)
            {                
                com = session.FindServiceByCLSID(new System.Guid("0516BAC0-D073-40A2-8034-B3DABE7A2DC8"));
            }

            // When neither registration is found, the call fails with an exception rather than
            // returning a status.
            if (com == null)
                throw new Exception("2FA Componenent Missing");
                        
            //defer to calling exe for authentication responsibilities            
            object result = com.GetType().InvokeMember("Authorize", 
                System.Reflection.BindingFlags.InvokeMethod, null, com, null);
            return (AuthenticationStatus)result;
        }


    }



}
