/*
 * Saves a response as an XML file with tamper checks. The root "Response" holds the response text
 * ("val"), the status, an optional error text ("ES"), MD5 hashes of the request code ("CH") and PC
 * id ("PH"), and a checksum ("OH") over the response text and status. Read reverses this, rebuilds
 * the response through OperationResponseFactory and verifies the checksum for activation and
 * return responses.
 */
using System;
using Library;
using System.Xml;

namespace License
{
    public class OperationResponseToXML
    {
        private static String LabResponse()
        {
            return "Response";
        }
        private static String responseLab()
        {
            return "val";
        }
        private static String statusLab()
        {
            return "status";
        }
        private static String CodeLab()
        {
            return "CH";
        }
        private static String PCLab()
        {
            return "PH";
        }
        private static String CheckSummLab()
        {
            return "OH";
        }
        private static String eLab()
        {
            return "ES";
        }
        /// <summary>
        /// One document per instance, filled by SaveAsXML.
        /// </summary>
        XmlDocument doc = new XmlDocument();
        
        private OperationRequest _request;
        private String _path;
        private XmlNode ResponseNode;
        private OperationResponse _response;

        public OperationResponseToXML(OperationResponse response, OperationRequest request, String path)
        {
            _request = request;
            _path = path;
            _response = response;
        }

        /// <summary>
        /// header must run first because it creates ResponseNode, which every later step appends
        /// to; save must run last.
        /// </summary>
        public void SaveAsXML()
        {
            header();
            response();
            status();
            err();
            checkSumm();
            save();
        }

        private void response()
        {
            XmlNode opNode = doc.CreateElement(responseLab());
            opNode.AppendChild(doc.CreateTextNode(_response.ToString()));
            ResponseNode.AppendChild(opNode);
        }

        private void status()
        {
            XmlNode opNode = doc.CreateElement(statusLab());
            opNode.AppendChild(doc.CreateTextNode(_response.status.ToString()));
            ResponseNode.AppendChild(opNode);
        }

        /// <summary>
        /// The element is created in every case but added to the document only when an exception is
        /// present.
        /// </summary>
        private void err()
        {
            XmlNode opNode = doc.CreateElement(eLab());
            if (_response.es != null)
            {
                opNode.AppendChild(doc.CreateTextNode(_response.es.ToString()));
                ResponseNode.AppendChild(opNode);
            }
        }

        /// <summary>
        /// CH and PH are what ActivationResponseValidator compares with the MD5 of the local code
        /// and PC id.
        /// </summary>
        private void checkSumm()
        {
            var topHash = UI_MD5.GetMD5(_request.code.ToString());
            XmlNode node1 = doc.CreateElement(CodeLab());
            node1.AppendChild(doc.CreateTextNode(topHash));
            ResponseNode.AppendChild(node1);
                
            var PCHash = UI_MD5.GetMD5(_request.PC);
            XmlNode node2 = doc.CreateElement(PCLab());
            node2.AppendChild(doc.CreateTextNode(PCHash));
            ResponseNode.AppendChild(node2);

            string hash = GetOPHash(_response.ToString(), _response.status.ToString());
            XmlNode node3 = doc.CreateElement(CheckSummLab());
            node3.AppendChild(doc.CreateTextNode(hash));
            ResponseNode.AppendChild(node3);
        }

        /// <summary>
        /// For response "Return;" the hashed text is "&gt;&gt;response: Return;&gt;&gt;status: "
        /// followed by the status text.
        /// </summary>
        static String GetOPHash(String response, String status)
        {
            return UI_MD5.GetMD5(">>response: " + response + ">>status: " + status);
        }

        void save()
        {

            doc.Save(_path);
        }

        public void header()
        {
            XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(docNode);
             ResponseNode = doc.CreateElement(LabResponse());
            doc.AppendChild(ResponseNode);
        }

        /// <summary>
        /// Requires non-empty val, status, CH, PH and OH elements, or throws
        /// InvalidOfflineOperationFile; the ES element is not read.
        /// </summary>
        static public OperationResponse Read(String path)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps loading from pulling in external resources the file
            // references.
            doc.XmlResolver = null;
            doc.Load(path);
            XmlNodeList oprNode = doc.GetElementsByTagName(LabResponse());
            if (oprNode.Count == 0)
                throw new InvalidOfflineOperationFile();
            var opNode = oprNode[0];
            if (!opNode.HasChildNodes)
                throw new InvalidOfflineOperationFile();

            var opInfoField = opNode.FirstChild;
            String responseVal = "";
            String code = "";
            String status = "";
            String PCID = "";
            String CheckSumm = "";
            while (opInfoField != null)
            {
                String name = opInfoField.Name;
                
                String val = opInfoField.InnerText;
                if (name.Equals(responseLab()))
                {
                    responseVal = val;
                }
                if (name.Equals(CodeLab()))
                {
                    code = val;
                }
                if (name.Equals(PCLab()))
                {
                    PCID = val;
                }
                if (name.Equals(statusLab()))
                {
                    status= val;
                }
                if (name.Equals(CheckSummLab()))
                {
                    CheckSumm = val;
                }
                opInfoField = opInfoField.NextSibling;
            }
            if (responseVal.Length == 0 || status.Length == 0 || code.Length == 0 || PCID.Length == 0 || CheckSumm.Length == 0)
                throw new InvalidOfflineOperationFile();

            var response = OperationResponseFactory.Create(responseVal);
            // An error response rethrows its stored exception before any checksum check.
            if (response is ErrorResponse)
                throw response.es;
            if (response is ActivationResponse)
            {
                ActivationResponse ar = (ActivationResponse)response;
                ar.code = code;
                ar.PCID = PCID;
                // Recomputes OH from the stored val and status; a change to either gives a
                // different hash and a CorruptedOfflineOperationFile. CH and PH are not covered by
                // this checksum.
                var cs = GetOPHash(responseVal, status);
                if (!cs.Equals(CheckSumm))
                    throw new CorruptedOfflineOperationFile();
                return ar;
            }
            if (response is ReturnResponse)
            {
                ReturnResponse rr = (ReturnResponse)response;
                rr.code = code;
                rr.PCID = PCID;

                var cs = GetOPHash(responseVal, status);
                if (!cs.Equals(CheckSumm))
                    throw new CorruptedOfflineOperationFile();
                return rr;
            }
            // Any other response kind, such as a lock response, ends in NullResponseError.
            throw new NullResponseError();
        }
    }

    public static class OperationResponseAsXML
    {
        /// <summary>
        /// A shortcut that builds the writer and saves in one call.
        /// </summary>
        public static void SaveAsXML(this OperationResponse response, OperationRequest request, String path)
        {
            OperationResponseToXML atx = new OperationResponseToXML(response, request, path);
            atx.SaveAsXML();
        }
    }

}
