// Stand-in for the lab streaming layer's C# API (namespace LSL, class liblsl), whose native
// library no registry here serves: only the members CogDAQ calls. Instead of publishing on the
// network, each outlet writes its stream's description and then every pushed sample, one line a
// sample, to "<stream name>.lsl.txt" in the working directory, flushed so a reader sees it live.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace LSL
{
    public class liblsl
    {
        public enum channel_format_t
        {
            cf_float32 = 1
        }

        public class XMLElement
        {
            private readonly string name;
            private readonly string value;
            private readonly List<XMLElement> children = new List<XMLElement>();

            internal XMLElement(string name, string value)
            {
                this.name = name;
                this.value = value;
            }

            public XMLElement append_child(string name)
            {
                XMLElement child = new XMLElement(name, null);
                children.Add(child);
                return child;
            }

            /// <summary>Adds a child holding text and returns this element.</summary>
            public XMLElement append_child_value(string name, string value)
            {
                children.Add(new XMLElement(name, value));
                return this;
            }

            internal void Write(StringBuilder sb, string indent)
            {
                sb.Append(indent).Append('<').Append(name).Append('>');
                if (value != null)
                    sb.Append(System.Security.SecurityElement.Escape(value));
                else
                {
                    sb.AppendLine();
                    foreach (XMLElement child in children)
                        child.Write(sb, indent + "  ");
                    sb.Append(indent);
                }
                sb.Append("</").Append(name).AppendLine(">");
            }
        }

        public class StreamInfo
        {
            internal readonly string Name, Type, Uid;
            internal readonly int ChannelCount;
            internal readonly double Rate;
            internal readonly channel_format_t Format;
            private readonly XMLElement description = new XMLElement("desc", null);

            public StreamInfo(string name, string type, int channel_count, double nominal_srate, channel_format_t channel_format, string source_id)
            {
                Name = name;
                Type = type;
                ChannelCount = channel_count;
                Rate = nominal_srate;
                Format = channel_format;
                Uid = source_id;
            }

            public XMLElement desc()
            {
                return description;
            }

            internal string AsXml()
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<info>");
                sb.AppendLine("  <name>" + System.Security.SecurityElement.Escape(Name) + "</name>");
                sb.AppendLine("  <type>" + System.Security.SecurityElement.Escape(Type) + "</type>");
                sb.AppendLine("  <channel_count>" + ChannelCount + "</channel_count>");
                sb.AppendLine("  <nominal_srate>" + Rate.ToString(CultureInfo.InvariantCulture) + "</nominal_srate>");
                sb.AppendLine("  <channel_format>float32</channel_format>");
                sb.AppendLine("  <source_id>" + System.Security.SecurityElement.Escape(Uid) + "</source_id>");
                description.Write(sb, "  ");
                sb.AppendLine("</info>");
                return sb.ToString();
            }
        }

        public class StreamOutlet
        {
            private readonly StreamInfo info;
            private readonly StreamWriter writer;

            /// <summary>
            /// Unlike liblsl's StreamOutlet, which makes the stream visible on the network, this
            /// one creates or truncates a file named after the stream, drops the characters not
            /// allowed in file names, and writes the description once, at construction.
            /// </summary>
            public StreamOutlet(StreamInfo info)
            {
                this.info = info;
                string file = string.Concat(info.Name.Split(Path.GetInvalidFileNameChars())) + ".lsl.txt";
                writer = new StreamWriter(new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
                writer.Write(info.AsXml());
                writer.Flush();
            }

            public void push_sample(float[] data)
            {
                if (data.Length != info.ChannelCount)
                    throw new ArgumentException("A sample must hold " + info.ChannelCount + " channels.");
                lock (writer)
                {
                    writer.WriteLine(string.Join("\t", data.Select(v => v.ToString("R", CultureInfo.InvariantCulture))));
                    writer.Flush();
                }
            }
        }
    }
}
