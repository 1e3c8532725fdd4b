using System;
using System.IO;
using System.IO.Packaging;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// A .cuix file: an OPC package holding the .cui parts, the images and Menu_Package_Info.xml.
    /// </summary>
    internal sealed class MenuPackage : IDisposable
    {
        /// <summary>
        /// Menu_Package_Info.xml is read lazily by UpdatePartModifiedDate and written back by
        /// Dispose.
        /// </summary>
        private const string PackageInfoPartName = "Menu_Package_Info.xml";

        private XmlDocument PackageInfo { get; set; }

        /// <summary>
        /// The underlying package; null while no file is open.
        /// </summary>
        public Package ZipPackage { get; private set; }

        /// <summary>
        /// True when a file could be opened or created.
        /// </summary>
        public bool IsOpen
        {
            get { return ZipPackage != null; }
        }

        /// <summary>
        /// Opens an existing .cuix for reading.
        /// </summary>
        public void OpenPackageForRead(string file)
        {
            Open(file, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>
        /// Opens an existing .cuix for writing; an empty file becomes a new package.
        /// </summary>
        public void OpenPackageForWrite(string file)
        {
            // FileInfo.Length throws if the file does not exist. A zero-length file is not a valid
            // package, so opening it would fail; creating over it starts a new package instead.
            FileMode mode = new FileInfo(file).Length == 0 ? FileMode.Create : FileMode.Open;
            Open(file, mode, FileAccess.ReadWrite, FileShare.None);
        }

        /// <summary>
        /// Creates a new .cuix, replacing any file of that name.
        /// </summary>
        public void CreatePackage(string file)
        {
            Open(file, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
        }

        /// <summary>
        /// Only I/O and access failures are swallowed. They leave ZipPackage null, so callers must
        /// check IsOpen. Any other exception propagates.
        /// </summary>
        private void Open(string file, FileMode mode, FileAccess access, FileShare share)
        {
            try
            {
                ZipPackage = Package.Open(file, mode, access, share);
            }
            catch (IOException)
            {
                ZipPackage = null;
            }
            catch (UnauthorizedAccessException)
            {
                ZipPackage = null;
            }
        }

        /// <summary>
        /// The part URI of a bare part name such as "Header.cui" or "icon.bmp".
        /// </summary>
        public Uri CreateMenuPartUri(string name)
        {
            // Part URIs are rooted, so "Header.cui" becomes "/Header.cui". GetPartListByType
            // undoes this with TrimStart and unescaping.
            return PackUriHelper.CreatePartUri(new Uri("/" + name, UriKind.Relative));
        }

        /// <summary>
        /// True when the package holds the named part.
        /// </summary>
        public bool HasPart(string name)
        {
            // Requires an open package; ZipPackage is null otherwise.
            return ZipPackage.PartExists(CreateMenuPartUri(name));
        }

        /// <summary>
        /// A read stream on the named part, or null if there is no such part.
        /// </summary>
        public Stream GetPartStreamForRead(string name)
        {
            Uri uri = CreateMenuPartUri(name);
            if (!ZipPackage.PartExists(uri))
            {
                return null;
            }
            // The caller owns the returned stream and must dispose it before the package closes.
            return ZipPackage.GetPart(uri).GetStream(FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// A write stream that replaces the content of the named part. A missing part is created when
        /// <paramref name="create"/> is true, with a package relationship of type "CUI" for .cui parts
        /// and "Image" for everything else; otherwise null is returned.
        /// </summary>
        public Stream GetPartStreamForWrite(string name, bool create)
        {
            Uri uri = CreateMenuPartUri(name);
            PackagePart part;
            if (ZipPackage.PartExists(uri))
            {
                part = ZipPackage.GetPart(uri);
            }
            else if (create)
            {
                // The extension is lowercased, so "ICON.BMP" and "icon.bmp" both get "image/bmp".
                // "photo.JPG" gets "image/jpeg".
                string ext = Path.GetExtension(name).TrimStart('.').ToLowerInvariant();
                part = ZipPackage.CreatePart(uri, GetContentType(ext), CompressionOption.Normal);
                // The package-level relationship is what lets GetPartListByType find the part
                // later.
                ZipPackage.CreateRelationship(uri, TargetMode.Internal, ext == "cui" ? "CUI" : "Image");
            }
            else
            {
                return null;
            }
            // FileMode.Create truncates the part, so a shorter write leaves none of the old bytes
            // behind.
            return part.GetStream(FileMode.Create, FileAccess.Write);
        }

        private static string GetContentType(string ext)
        {
            if (ext == "cui" || ext == "xml")
            {
                return "text/xml";
            }
            return "image/" + (ext == "jpg" ? "jpeg" : ext);
        }

        /// <summary>
        /// The bare names of the parts that package relationships of the given type ("CUI", "Image") point at.
        /// </summary>
        public StringCollection GetPartListByType(string type)
        {
            StringCollection names = new StringCollection();
            foreach (PackageRelationship rel in ZipPackage.GetRelationshipsByType(type))
            {
                // A relationship target of "/Header.cui" comes back as "Header.cui", the bare name
                // the other methods accept.
                names.Add(Uri.UnescapeDataString(GetTargetPartUri(rel).OriginalString).TrimStart('/'));
            }
            return names;
        }

        private static Uri GetTargetPartUri(PackageRelationship rel)
        {
            // Package-level relationship targets are resolved against the package root.
            return PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), rel.TargetUri);
        }

        /// <summary>
        /// Records the current time as the modified date of the named part in Menu_Package_Info.xml.
        /// The name may also be a virtual part such as "VirtualMNRRoot".
        /// </summary>
        public void UpdatePartModifiedDate(string name)
        {
            // The info document is loaded on first use. A missing part or an empty document gets a
            // fresh MenuPackageParts root. Malformed XML makes Load throw.
            if (PackageInfo == null)
            {
                PackageInfo = new XmlDocument();
                using (Stream stream = GetPartStreamForRead(PackageInfoPartName))
                {
                    if (stream != null)
                    {
                        PackageInfo.Load(stream);
                    }
                }
                if (PackageInfo.DocumentElement == null)
                {
                    PackageInfo.AppendChild(PackageInfo.CreateElement("MenuPackageParts"));
                }
            }

            // Entries are keyed by "/" plus the name and matched ignoring case, so a name keeps
            // one entry regardless of its casing.
            string partName = "/" + name;
            XmlElement partData = null;
            foreach (XmlElement e in PackageInfo.DocumentElement.GetElementsByTagName("PartData"))
            {
                if (String.Equals(e.GetAttribute("PartData_Name"), partName, StringComparison.OrdinalIgnoreCase))
                {
                    partData = e;
                    break;
                }
            }
            if (partData == null)
            {
                partData = PackageInfo.CreateElement("PartData");
                partData.SetAttribute("PartData_Name", partName);
                PackageInfo.DocumentElement.AppendChild(partData);
            }
            partData.SetAttribute("PartData_Modified", XmlConvert.ToString(DateTime.UtcNow, XmlDateTimeSerializationMode.Utc));
        }

        /// <summary>
        /// Writes Menu_Package_Info.xml if part dates changed, drops package relationships to deleted parts
        /// and closes the package.
        /// </summary>
        public void Dispose()
        {
            if (ZipPackage == null)
            {
                return;
            }

            // Packages opened for read are closed without any writes.
            if (ZipPackage.FileOpenAccess != FileAccess.Read)
            {
                if (PackageInfo != null)
                {
                    // The info part stamps its own entry before it is saved. PackageInfo is
                    // non-null only if a date was updated, so an untouched package keeps its info
                    // part as it was.
                    UpdatePartModifiedDate(PackageInfoPartName);
                    Uri uri = CreateMenuPartUri(PackageInfoPartName);
                    // No relationship is created here, so the info part never shows up in the
                    // "CUI" or "Image" lists.
                    PackagePart part = ZipPackage.PartExists(uri)
                        ? ZipPackage.GetPart(uri)
                        : ZipPackage.CreatePart(uri, "text/xml", CompressionOption.Normal);
                    using (Stream stream = part.GetStream(FileMode.Create, FileAccess.Write))
                    {
                        PackageInfo.Save(stream);
                    }
                }

                // Ids are collected first and deleted afterwards. Deleting inside the loop would
                // change the relationships being enumerated.
                List<string> danglingIds = new List<string>();
                foreach (PackageRelationship rel in ZipPackage.GetRelationships())
                {
                    // External targets have no part in the package and are always kept.
                    if (rel.TargetMode == TargetMode.Internal && !ZipPackage.PartExists(GetTargetPartUri(rel)))
                    {
                        danglingIds.Add(rel.Id);
                    }
                }
                foreach (string id in danglingIds)
                {
                    ZipPackage.DeleteRelationship(id);
                }
            }

            // Closing flushes the changes. Clearing the fields makes a second Dispose return at
            // the null check.
            ZipPackage.Close();
            ZipPackage = null;
            PackageInfo = null;
        }

        /// <summary>
        /// The named image from a .cuix file, or null if the file or the image part is missing.
        /// </summary>
        public static Bitmap GetBitmapFromPackage(string cuixFile, string name)
        {
            // Checked before opening, because Package.Open fails on an empty file.
            if (!File.Exists(cuixFile) || new FileInfo(cuixFile).Length == 0)
            {
                return null;
            }

            using (MenuPackage package = new MenuPackage())
            {
                package.OpenPackageForRead(cuixFile);
                if (!package.IsOpen)
                {
                    return null;
                }
                using (Stream stream = package.GetPartStreamForRead(name))
                {
                    return stream == null ? null : new ImageInfo(name, stream).Bitmap;
                }
            }
        }

        /// <summary>
        /// Where an image name points: a host resource (no extension), a file on disk
        /// (as given or beside the customization file), or otherwise an image inside the package.
        /// </summary>
        public static ImageType GetImageType(string imageName, string cuiFile)
        {
            // A name with no dot, or with a dot only at the start such as ".bmp", is treated as a
            // host resource.
            if (String.IsNullOrEmpty(imageName) || imageName.IndexOf('.') <= 0)
            {
                return ImageType.eResourceImage;
            }
            // A relative name is resolved against the current directory first, then against the
            // folder of the customization file.
            if (File.Exists(imageName))
            {
                return ImageType.eFSLooseFile;
            }
            string dir = String.IsNullOrEmpty(cuiFile) ? null : Path.GetDirectoryName(cuiFile);
            if (!String.IsNullOrEmpty(dir) && File.Exists(Path.Combine(dir, imageName)))
            {
                return ImageType.eFSLooseFile;
            }
            return ImageType.eMenuPackageImage;
        }

        public enum ImageType
        {
            eResourceImage = 0,
            eFSLooseFile,
            eMenuPackageImage
        }

        /// <summary>
        /// An image part read into memory.
        /// </summary>
        internal class ImageInfo
        {
            public string Name { get; private set; }
            public Bitmap Bitmap { get; private set; }
            private MemoryStream Data { get; set; }

            public ImageInfo(string partName, Stream stream)
            {
                Name = partName;
                // Bitmap needs its source stream to stay open for the bitmap's lifetime. Copying
                // into a private MemoryStream lets the part stream and the package be closed.
                Data = new MemoryStream();
                stream.CopyTo(Data);
                Data.Position = 0;
                Bitmap = new Bitmap(Data);
            }
        }
    }
}
