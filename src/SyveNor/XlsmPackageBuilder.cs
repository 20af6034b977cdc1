using System;
using System.IO;
using System.IO.Packaging;
using System.Xml;

namespace SyveNor
{
    public class XlsmPackageBuilder
    {
        const string wbkMacroContentType =
            "application/vnd.ms-excel.sheet.macroEnabled.main+xml";
        const string wbkRelContentType =
            "application/vnd.openxmlformats-package.relationships+xml";
        const string wbkVbaRelationshipType =
            "http://schemas.microsoft.com/office/2006/relationships/vbaProject";

        public void AddVBARelationship(Package targetPackage)
        {
            PackagePart wbkpackagePart = targetPackage.GetPart(uriWbkMainPart);

            string nextRid = "rId" + GetNextrId(targetPackage, uriWbkRelPart);

            wbkpackagePart.CreateRelationship(uriVbaWbkPart, TargetMode.Internal, wbkVbaRelationshipType, nextRid);
            targetPackage.Flush();
        }

        public void ConvertToXLSM(Package targetPackage)
        {
            XmlDocument wbkRelDoc = new XmlDocument();
            using (Stream stream = targetPackage.GetPart(uriWbkRelPart).GetStream())
            {
                wbkRelDoc.Load(stream);
            }
            XmlDocument wbkPartDoc = new XmlDocument();
            using (Stream stream = targetPackage.GetPart(uriWbkMainPart).GetStream())
            {
                wbkPartDoc.Load(stream);
            }

            targetPackage.DeletePart(uriWbkRelPart);
            ReAddPart(uriWbkMainPart, wbkPartDoc, wbkMacroContentType, targetPackage);
            ReAddPart(uriWbkRelPart, wbkRelDoc ,wbkRelContentType, targetPackage);
            targetPackage.Flush();
        }

        public void ReAddPart(Uri partUri, XmlDocument partContent, string partType, Package targetPackage)
        {
            if (targetPackage.PartExists(partUri))
                targetPackage.DeletePart(partUri);
            PackagePart wbkPart = targetPackage.CreatePart(partUri, partType,
                CompressionOption.Maximum);

            using (Stream stream = wbkPart.GetStream())
            {
                partContent.Save(stream);
            }
        }

        public void AddPackagePart(Uri uriBinPartSource, Package sourcePackage, Package targetPackage)
        {
            PackagePart packagePartBinVBA = sourcePackage.GetPart(uriBinPartSource);
            using (Stream sourceStream = packagePartBinVBA.GetStream())
            {
                PackagePart newPart = targetPackage.CreatePart(uriBinPartSource, packagePartBinVBA.ContentType,
                    CompressionOption.Normal);
                CopyStream(sourceStream, newPart.GetStream());
            }
            targetPackage.Flush();
        }

        public void AddPackagePart(Uri uriBinPartSource, string VBAFile, string ContentType, CompressionOption CompressionOption, Package targetPackage)
        {
            using (System.IO.Stream sourceStream = System.IO.File.Open(VBAFile,
                    System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                PackagePart newPart = targetPackage.CreatePart(uriBinPartSource, ContentType,
                    CompressionOption);
                CopyStream(sourceStream, newPart.GetStream());
            }
            targetPackage.Flush();
        }

        public void CopyStream(System.IO.Stream source, System.IO.Stream target)
        {
            const int bufSize = 0x1000;
            byte[] buf = new byte[bufSize];
            int bytesRead = 0;
            while ((bytesRead = source.Read(buf, 0, bufSize)) > 0)
                target.Write(buf, 0, bytesRead);
            source.Close();
            target.Close();
        }

        internal int GetNextrId(Package targetPackage, Uri uriRelPart)
        {
            PackagePart relPart = targetPackage.GetPart(uriRelPart);
            XmlDocument targetRelationships = new XmlDocument();
            using (Stream stream = relPart.GetStream())
            {
                targetRelationships.Load(stream);
            }

            int nextrId = 0;
            foreach (XmlNode node in targetRelationships.DocumentElement.ChildNodes)
            {
                int wbkRelId;
                if (int.TryParse(node.Attributes["Id"].Value.Replace("rId", ""), out wbkRelId) && nextrId < wbkRelId)
                    nextrId = wbkRelId;
            }
            return nextrId + 1;
        }

        readonly Uri uriWbkMainPart =
            new Uri("/xl/workbook.xml", UriKind.Relative);

        readonly Uri uriWbkRelPart =
            new Uri("/xl/_rels/workbook.xml.rels", UriKind.Relative);

        readonly Uri uriVbaWbkPart =
            new Uri("/xl/vbaProject.bin", UriKind.Relative);
    }
}
