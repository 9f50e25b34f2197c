/*
 * Static helpers that read from and delete on a queue named orders and send to a queue named
 * accounts, building a new MessageQueue object on every call instead of keeping one.
 */
using Microsoft.Samples.ServiceHosting.StorageClient;

namespace OrderStateMachine
{
    public static class QueueManager
    {
        public static MessageQueue GetInboundQueue() { return new MessageQueue("orders"); }

        public static MessageQueue GetOutboundQueue() { return new MessageQueue("accounts"); }

        public static void ListenToQueue(MessageReceivedEventHandler handler) { GetInboundQueue().StartReceiving(handler); }

        public static void SendMessage(Message message) { GetOutboundQueue().PutMessage(message); }

        public static void DeleteMessage(Message message) { GetInboundQueue().DeleteMessage(message); }
    }
}
