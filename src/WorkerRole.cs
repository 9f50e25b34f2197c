/*
 * Runs a worker role that registers ProcessMessage with QueueManager's listener and then keeps
 * Start from returning. Each received message is logged, delayed, forwarded and then deleted.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Microsoft.ServiceHosting.ServiceRuntime;
using Microsoft.Samples.ServiceHosting.StorageClient;
using OrderStateMachine;

namespace VerifyOrder
{
    public class WorkerRole : RoleEntryPoint
    {
        public override void Start()
        {
            RoleManager.WriteToLog("Information", "VerifyOrder Worker Process entry point called");
            MessageQueue inboundOrderQueue = QueueManager.GetInboundQueue();
            MessageQueue outboundAccountQueue = QueueManager.GetOutboundQueue();
            QueueManager.ListenToQueue(new MessageReceivedEventHandler(ProcessMessage));
            // The loop never exits, so Start never returns; it only sleeps and writes a log entry
            // every 100 seconds.
            while (true)
            {
                Thread.Sleep(100000);
                RoleManager.WriteToLog("Information", "Working");
            }
        }

        /// <summary>
        /// Sends the message on before deleting it, so it leaves the queue only after SendMessage
        /// returns.
        /// </summary>
        public void ProcessMessage(Object sender, MessageReceivedEventArgs e)
        {
            RoleManager.WriteToLog("Information","Received inbound message " + e.Message.ContentAsString());
            //Do something with the message
            Thread.Sleep(10000);
            //Pass the message back out to the other queue.
            QueueManager.SendMessage(e.Message);
            //delete the processed message from the queue.
            QueueManager.DeleteMessage(e.Message);
        }

        public override RoleStatus GetHealthStatus()
        {
            // Reports Healthy in every case, whatever the state of the queues or the handler.
            return RoleStatus.Healthy;
        }
    }
}
