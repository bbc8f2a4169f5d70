/*
 * ASP.NET application class whose only active handler releases the application-state lock at the
 * end of each request.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace GalviRio {
    public class Global :System.Web.HttpApplication {
        protected void Application_Start(Object sender,EventArgs e){
        }

        protected void Session_Start(Object sender,EventArgs e){
        }

        protected void Application_BeginRequest(Object sender,EventArgs e){
        }

        protected void Application_EndRequest(Object sender,EventArgs e){
            // Releases a lock still held when a web method throws between Application.Lock and its
            // UnLock, e.g. EnterRoom rejecting a duplicate nickname.
            Application.UnLock();
        }

        protected void Session_End(Object sender,EventArgs e){
        }

        protected void Application_End(Object sender,EventArgs e){
        }
    }
}
