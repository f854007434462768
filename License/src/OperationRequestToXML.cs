/*
 * Stores a request as an XML file with root "Request" and child elements "type", "code", "id" and,
 * for activations only, "host". Read parses such a file back into an ActivationRequest or a return
 * request.
 */
using System;
using Library;
using System.Xml;

namespace License
{
    public static class OperationRequestToXML
    {
        private static String LabRequest()
        {
            return "Request";
        }
        private static String LabType()
        {
            return "type";
        }
        private static String LabCode()
        {
            return "code";
        }
        private static String LabID()
        {
            return "id";
        }
        private static String LabHost()
        {
            return "host";

        }

        /// <summary>
        /// Writes the declaration and then the elements in a fixed order; doc.Save writes the file
        /// at path.
        /// </summary>
        public static void SaveAsXML(this OperationRequest request, String path)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(docNode);
            XmlNode opRequestNode = doc.CreateElement(LabRequest());
            doc.AppendChild(opRequestNode);
            XmlNode opTypeNode = doc.CreateElement(LabType());
            opTypeNode.AppendChild(doc.CreateTextNode(request.GetHash()));
            opRequestNode.AppendChild(opTypeNode);
            XmlNode opCodeNode = doc.CreateElement(LabCode());
            // The code text comes from Code.ToString, so it is written in its whitespace-stripped
            // form.
            opCodeNode.AppendChild(doc.CreateTextNode(request.code.ToString()));
            opRequestNode.AppendChild(opCodeNode);
            XmlNode opPCIDNode = doc.CreateElement(LabID());
            opPCIDNode.AppendChild(doc.CreateTextNode(request.PC));
            opRequestNode.AppendChild(opPCIDNode);

            //aktywacja PCNameNode
            if (request is ActivationRequest)
            {
                ActivationRequest actRequest = (ActivationRequest)request;
                XmlNode opPCNameNode = doc.CreateElement(LabHost());
                opPCNameNode.AppendChild(doc.CreateTextNode(actRequest.host));
                opRequestNode.AppendChild(opPCNameNode);
            }
            //zapis do pliku
            doc.Save(path);
        }

        /// <summary>
        /// Reads the first "Request" element anywhere in the file and collects its direct children
        /// by name; type, code and id must be non-empty, and host may be missing.
        /// </summary>
        static public OperationRequest Read(String path)
        {
            XmlDocument doc = new XmlDocument();
            // Loading with a null resolver stops the file from pulling in external resources it
            // references.
            doc.XmlResolver = null;
            doc.Load(path);
            XmlNodeList oprNode = doc.GetElementsByTagName(LabRequest());
            if (oprNode.Count == 0)
                throw new InvalidOfflineOperationFile();
            var opNode = oprNode[0];
            if (!opNode.HasChildNodes)
                throw new InvalidOfflineOperationFile();

            var opInfoField = opNode.FirstChild;
            String type = "";
            String code = "";
            String PCID = "";
            String hostName = "";
            // Names are compared case-sensitively, unknown elements are ignored, and a repeated
            // element overwrites the earlier value.
            while (opInfoField != null)
            {
                String name = opInfoField.Name;
                String val = opInfoField.InnerText;
                if (name.Equals(LabType()))
                {
                    type = val;
                }
                if (name.Equals(LabCode()))
                {
                    code = val;
                }
                if (name.Equals(LabID()))
                {
                    PCID = val;
                }
                if (name.Equals(LabHost()))
                {
                    hostName = val;
                }
                opInfoField = opInfoField.NextSibling;
            }
            //sprawdzenia
            //typ operacji
            if (type.Length == 0)
                throw new InvalidOfflineOperationFile();
            //kod
            if(code.Length == 0)
                throw new InvalidOfflineOperationFile();
            //ID kompjutera
            if (PCID.Length == 0)
                throw new InvalidOfflineOperationFile();

            //activation request
            if (type.Equals(new ActivationRequest().GetHash()))
            {
                // An activation takes the host as read, which is "" when the file has no host
                // element.
                ActivationRequest a = new ActivationRequest(code, PCID);
                a.host = hostName;
                return a;
            }
            //return request
            if (type.Equals(new ReturnRequest().GetHash()))
            {
                return new ReturnRequest(code, PCID);
            }
            // Any other type, including lock and check, becomes a NullRequest.
            return new NullRequest();
        }
    }
}
