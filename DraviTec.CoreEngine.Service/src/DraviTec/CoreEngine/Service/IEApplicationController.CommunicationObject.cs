using System;
using System.ServiceModel;

namespace DraviTec.CoreEngine.Service
{
    /// <summary>
    /// The service contracts derive from <see cref="ICommunicationObject"/>, so that the
    /// application's channels to them can be opened, closed and asked for their state. The service
    /// object itself is no channel: its host opens and closes it. It reports itself open for as
    /// long as it serves, and does not open or close on its own.
    /// </summary>
    public partial class IEApplicationController : ICommunicationObject
    {
        CommunicationState ICommunicationObject.State
        {
            get { return CommunicationState.Opened; }
        }

        event EventHandler ICommunicationObject.Closed { add { } remove { } }

        event EventHandler ICommunicationObject.Closing { add { } remove { } }

        event EventHandler ICommunicationObject.Faulted { add { } remove { } }

        event EventHandler ICommunicationObject.Opened { add { } remove { } }

        event EventHandler ICommunicationObject.Opening { add { } remove { } }

        void ICommunicationObject.Abort()
        {
            throw new NotSupportedException();
        }

        void ICommunicationObject.Close()
        {
            throw new NotSupportedException();
        }

        void ICommunicationObject.Close(TimeSpan timeout)
        {
            throw new NotSupportedException();
        }

        IAsyncResult ICommunicationObject.BeginClose(AsyncCallback callback, object state)
        {
            throw new NotSupportedException();
        }

        IAsyncResult ICommunicationObject.BeginClose(TimeSpan timeout, AsyncCallback callback, object state)
        {
            throw new NotSupportedException();
        }

        void ICommunicationObject.EndClose(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        void ICommunicationObject.Open()
        {
            throw new NotSupportedException();
        }

        void ICommunicationObject.Open(TimeSpan timeout)
        {
            throw new NotSupportedException();
        }

        IAsyncResult ICommunicationObject.BeginOpen(AsyncCallback callback, object state)
        {
            throw new NotSupportedException();
        }

        IAsyncResult ICommunicationObject.BeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {
            throw new NotSupportedException();
        }

        void ICommunicationObject.EndOpen(IAsyncResult result)
        {
            throw new NotSupportedException();
        }
    }
}
