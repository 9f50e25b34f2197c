// Stand-in for Windows Azure: fabric (the Main below), service runtime, storage queues on files.
using System;
using System.IO;
using System.Threading;

var role = new VerifyOrder.WorkerRole();
Console.WriteLine(role.GetHealthStatus());
role.Start();

namespace Microsoft.ServiceHosting.ServiceRuntime
{
    public enum RoleStatus
    {
        Healthy
    }

    public abstract class RoleEntryPoint
    {
        public abstract void Start();
        public abstract RoleStatus GetHealthStatus();
    }

    public static class RoleManager
    {
        public static void WriteToLog(string eventLogName, string message) { Console.WriteLine(eventLogName + ": " + message); }
    }
}

namespace Microsoft.Samples.ServiceHosting.StorageClient
{
    public class Message
    {
        public string FileName;
        public string ContentAsString() { return File.ReadAllText(FileName); }
    }

    public class MessageReceivedEventArgs
    {
        public Message Message;
    }

    public delegate void MessageReceivedEventHandler(object sender, MessageReceivedEventArgs e);

    public class MessageQueue
    {
        string folder;

        public MessageQueue(string name) { folder = Directory.CreateDirectory(Path.Combine("queues", name)).FullName; }

        public void PutMessage(Message message) { File.Copy(message.FileName, Path.Combine(folder, Path.GetFileName(message.FileName)), true); }

        public void DeleteMessage(Message message) { File.Delete(message.FileName); }

        public void StartReceiving(MessageReceivedEventHandler handler)
        {
            new Thread(() =>
            {
                while (true)
                {
                    foreach (string file in Directory.GetFiles(folder))
                    {
                        // Each file left in the folder is passed to the handler again on every
                        // one-second pass until it is deleted, unlike Azure storage queues, which
                        // hide a received message until its visibility timeout ends.
                        handler(this, new MessageReceivedEventArgs { Message = new Message { FileName = file } });
                    }
                    Thread.Sleep(1000);
                }
            }).Start();
        }
    }
}
