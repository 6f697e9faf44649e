using System;
using System.IO;
using DraviTec.CoreApp.Infrastructure.Exceptions;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel.Settings.User;
using Xunit;

namespace DraviTec.CoreApp.Infrastructure.Tests
{
    public class XmlSerializationServiceTests
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "xml-" + Guid.NewGuid().ToString("N"), "directory.xml");

        [Fact]
        public void SignedFileReadsBackAndAChangedOneIsRefused()
        {
            XmlSerializationService service = new XmlSerializationService();
            service.Serialize(new StandardDirectory { DirectoryType = DirectoryType.Report, DirectoryPath = @"C:\Reports" }, this.file, true);

            StandardDirectory loaded = service.Deserialize<StandardDirectory>(this.file, false);
            Assert.Equal(DirectoryType.Report, loaded.DirectoryType);
            Assert.Equal(@"C:\Reports", loaded.DirectoryPath);

            File.WriteAllText(this.file, File.ReadAllText(this.file).Replace(@"C:\Reports", @"D:\Elsewhere"));
            Assert.Throws<XmlSerializationServiceException>(() => service.Deserialize<StandardDirectory>(this.file, false));
        }
    }
}
