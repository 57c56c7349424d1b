/*
 * Wraps a path to a file on disk for the simulation model, together with a name, an optional
 * preferred relative path and an owning object. Existence is checked live from the file system,
 * and the checksum is recomputed from the full path on every read. The file type is worked out on
 * each read: an enforced type wins, then a fixed table of extensions, then extensions taken from
 * the owner's target simulation module configuration when the owner is a VPU, and otherwise
 * Binary. Change notifications are forwarded to the owner rather than kept here.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosCore.Tools;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Properties;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    internal class FileReference : SimulationObject, IFileReference
    {
        #region fields

        private const string SimulationSystemExtension = ".ssd";

        private const string VpuFileExtension = ".vpu";

        private const string Asap2Extension = ".a2l";

        private const string TraceExtension = ".trc";

        private const string CompiledTraceExtension = ".trz";

        private const string SymbolTableExtension = ".xml";

        private const string SdfExtension = ".sdf";

        private FileType? fileType = null;

        #endregion

        #region constructor

        public FileReference()
        {
            // Placeholder so that Reference is never null before SetFileName is called; it
            // resolves against the current directory, so IsValid stays false unless a file of that
            // name happens to exist there.
            this.Reference = new FileInfo("NoReference.Set");
        }

        #endregion

        #region properties

        /// <summary>
        /// Return the file type
        /// </summary>
        public FileType FileType
        {
            // Recomputed on every read, so it throws when the referenced file does not exist.
            get { return GetFileType(); }
        }

        /// <summary>
        /// Gets the name of the file reference.
        /// </summary>
        [Validation(Constraints.NotNullOrEmpty)]
        public string Name { get; set; }

        /// <summary>
        /// Gets the FileInfo reference.
        /// </summary>
        public FileInfo Reference { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the file exists.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if(Reference != null)
                {
                    // Refresh discards the state FileInfo cached when it was created, so a file
                    // that was created or deleted since then is reported correctly.
                    Reference.Refresh();
                    return Reference.Exists;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the check sum of the file.
        /// </summary>
        public string Checksum
        {
            // Computed anew on each read from the full path, so repeated reads repeat the hashing
            // work.
            get { return HashingHelper.CreateHashForFileReference(Reference.FullName); }
        }

        /// <summary>
        /// Gets or sets a preferred relative path for the file (for example '.../Datasets/').
        /// </summary>
        public string PreferredRelativePath { get; set; }

        ///<summary>
        /// The parent element this instance belongs to.
        ///</summary>
        [Validation(Constraints.NotNull)]
        public INamedSimulationObject Owner { get; internal set; }

        #endregion

        #region methods

        /// <summary>
        /// Sets the name of the file and full path reference.
        /// </summary>
        /// <param name="fileName"></param>
        public void SetFileName(string fileName)
        {
            // The path may be relative; FileInfo resolves it against the current directory.
            Reference = new FileInfo(fileName);
            // Name takes only the file-name part, e.g. "C:\data\a.vpu" gives "a.vpu"; it can be
            // overwritten later without changing Reference.
            Name = Reference.Name;
        }

        public override void NotifyDirtyFlag(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // The own IsDirty flag is not set; the change is only reported to the owner, and
            // without an owner it is dropped.
            if (this.Owner != null)
            {
                this.Owner.NotifyDirtyFlag(sender, propertyChangedEventArgs);
            }
        }

        /// <summary>
        /// Once set, this value replaces the extension lookup in GetFileType; the parameter is
        /// non-nullable, so this method cannot reset it to null.
        /// </summary>
        internal void EnforceFileType(FileType value)
        {
            this.fileType = value;
        }

        /// <summary>
        /// Return the file type
        /// </summary>
        private FileType GetFileType()
        {
            // The existence check comes before the enforced type, so even an enforced file type
            // throws when the file is missing.
            if (!IsValid)
            {
                throw new InvalidOperationException(ObjectModelResources.InvalidFileReferenceError);
            }

            // If FileReference.FileType is enforced then do not do any further checks and return the enforced type.
            if (this.fileType != null)
            {
                return (FileType)this.fileType;
            }

            // Extension includes the leading dot. The comparisons below are case-sensitive, so
            // "a.VPU" does not match ".vpu" and falls through to the later checks.
            var extension = this.Reference.Extension;

            if (string.Equals(extension, SimulationSystemExtension, StringComparison.InvariantCulture))
            {
                return FileType.SimulationSystem;
            }
            if (string.Equals(extension, VpuFileExtension, StringComparison.InvariantCulture))
            {
                return FileType.Vpu;
            }
            if (string.Equals(extension, Asap2Extension, StringComparison.InvariantCulture))
            {
                return FileType.Asap2;
            }
            if (string.Equals(extension, TraceExtension, StringComparison.InvariantCulture))
            {
                return FileType.Trace;
            }
            if (string.Equals(extension, CompiledTraceExtension, StringComparison.InvariantCulture))
            {
                return FileType.CompiledTrace;
            }
            if (string.Equals(extension, SdfExtension, StringComparison.InvariantCulture))
            {
                return FileType.Sdf;
            }
            if (string.Equals(extension, SymbolTableExtension, StringComparison.InvariantCulture))
            {
                return FileType.SymbolTable;
            }

            // The module-specific extensions are only consulted after every fixed extension has
            // missed; a module extension equal to ".xml", for example, is still reported as
            // SymbolTable.
            IVpu vpu = this.Owner as IVpu;
            if (vpu != null)
            {
                var tsmConfig = vpu.TargetSimulationModule.GetTsmConfiguration();

                if (tsmConfig != null)
                {
                    if (string.Equals(extension, tsmConfig.DownloadFileExtension, StringComparison.InvariantCulture))
                    {
                        return FileType.TsmDownloadFile;
                    }
                    if (string.Equals(extension, tsmConfig.ExeFileExtension, StringComparison.InvariantCulture))
                    {
                        return FileType.TsmExeFile;
                    }
                    if (string.Equals(extension, tsmConfig.MapFileExtension, StringComparison.InvariantCulture))
                    {
                        return FileType.MapFile;
                    }
                }
            }

            // Fallback for any extension not matched above, including files with no extension.
            return FileType.Binary;
        }

        #endregion
    }
}
