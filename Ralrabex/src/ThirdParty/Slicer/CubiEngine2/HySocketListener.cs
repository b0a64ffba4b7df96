using System.Collections.Generic;
using Google.Protobuf;

namespace Ralrabex.ThirdParty.Slicer.CubiEngine2
{
    /// <summary>
    /// What an ArcusSocket tells its listeners, on the socket's thread.
    /// </summary>
    public abstract class HySocketListener
    {
        public abstract void stateChanged(ArcusSocket socket, HySocketState newState);
        public abstract void messageReceived(ArcusSocket socket, List<IMessage> messages);
        public abstract void error(ArcusSocket socket, Error error);
    }

    /// <summary>
    /// Listener for the slicing engine's socket; subclasses handle the engine's messages.
    /// </summary>
    public abstract class HyArcusListener : HySocketListener
    {
        public override void stateChanged(ArcusSocket socket, HySocketState newState)
        {
            _stateChanged(socket, newState);
        }

        public override void messageReceived(ArcusSocket socket, List<IMessage> messages)
        {
            _messageReceived(messages);
        }

        public override void error(ArcusSocket socket, Error error)
        {
            _error(socket, error);
        }

        public abstract void _stateChanged(ArcusSocket socket, HySocketState newState);
        public abstract void _messageReceived(List<IMessage> messages);
        public abstract void _error(ArcusSocket socket, Error error);
    }
}
