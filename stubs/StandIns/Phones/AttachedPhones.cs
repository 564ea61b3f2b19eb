// Stand-in for the phones attached to this machine, as the connectivity libraries (Fuse, OMSI,
// PAPI, Wezen) see them. They are read from a devices file, which is watched, so a phone is
// plugged in or out by editing the file while the program runs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace StandIns.Phones
{
    /// <summary>
    /// The phones of the devices file: the file named by the PHONES_FILE environment variable, else
    /// devices.xml beside the program. The file is checked twice a second; PhonesChanged is raised
    /// on a worker thread when it was changed.
    /// </summary>
    public sealed class AttachedPhones
    {
        private static readonly Lazy<AttachedPhones> instance = new Lazy<AttachedPhones>(() => new AttachedPhones(
            Environment.GetEnvironmentVariable("PHONES_FILE") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.xml")));

        private readonly Timer timer;

        private ReadOnlyCollection<Phone> phones = new ReadOnlyCollection<Phone>(new List<Phone>());

        private DateTime lastWriteTime;

        private string lastText;

        private AttachedPhones(string filePath)
        {
            this.FilePath = filePath;
            this.Reload();
            this.timer = new Timer(state => this.Reload(), null, 500, 500);
        }

        public event EventHandler PhonesChanged;

        public static AttachedPhones Instance
        {
            get { return instance.Value; }
        }

        public string FilePath { get; private set; }

        public ReadOnlyCollection<Phone> Phones
        {
            get { return this.phones; }
        }

        public Phone Find(string id)
        {
            return this.phones.FirstOrDefault(phone => phone.Id == id);
        }

        /// <summary>
        /// A missing file means no phones. A file caught half written is read again at the next
        /// check. Its text is compared too, as two quick writes can share a write time.
        /// </summary>
        private void Reload()
        {
            lock (this)
            {
                try
                {
                    DateTime writeTime = File.Exists(this.FilePath) ? File.GetLastWriteTimeUtc(this.FilePath) : DateTime.MinValue;
                    string text = writeTime == DateTime.MinValue ? null : File.ReadAllText(this.FilePath);
                    if (writeTime == this.lastWriteTime && text == this.lastText)
                    {
                        return;
                    }

                    this.phones = new ReadOnlyCollection<Phone>(text == null
                        ? new List<Phone>()
                        : XDocument.Parse(text).Root.Elements("phone").Select(Read).ToList());
                    this.lastWriteTime = writeTime;
                    this.lastText = text;
                }
                catch (Exception exception) when (exception is IOException || exception is System.Xml.XmlException)
                {
                    return;
                }
            }

            EventHandler handler = this.PhonesChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private static Phone Read(XElement element)
        {
            Func<string, string> value = name => (string)element.Attribute(name) ?? string.Empty;
            return new Phone(value("id"), value("connectivity"), value("media"), value("productId"), value("productType"), value("productCode"), value("imei"), value("softwareVersion"), value("hardwareVersion"), value("mode"));
        }
    }
}
