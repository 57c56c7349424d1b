/*
 * Holds one simulation's VPUs, buses, VPU port connections and project configuration, and keeps
 * them consistent. Each VPU added here also gets a VpuConfiguration in ProjectConfiguration, and
 * removing a VPU removes that configuration and prunes references to it. Each port connection
 * added or removed through this class is also mirrored into a private connection view, which
 * name-based auto-connection reads. Property changes mark the system dirty and are forwarded
 * through two events. Validate runs three checks in sequence; each posts its own error messages
 * through OffSimMessageForwarder, and the severities are folded together with
 * ValidationController.EvaluateResult.
 */
namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Classes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using torneTec.Veos.Common.Libraries.VeosCore;
    using torneTec.Veos.Common.Libraries.VeosTypes;
    using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation;
    using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
    using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.ConnectionAlgorithm;
    using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes.Base;
    using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;
    using torneTec.Veos.Common.Libraries.VeosObjectModel.Properties;

    internal class SimulationSystem : RootObject, ISimulationSystem
    {
        #region Fields

        /// <summary>
        /// Backing field for VpuPortConnections, so that the private setter can go through
        /// SetPropertyValue and raise a change notification.
        /// </summary>
        private IReadOnlyElementCollection<IVpuPortConnection> vpuPortConnections;

        /// <summary>
        /// Raised from NotifyDirtyFlag for every dirty notification, whether it comes from this
        /// object's own PropertyChanged or from an explicit call.
        /// </summary>
        public event Action<object, PropertyChangedEventArgs> SimulationPropertyChanged;

        /// <summary>
        /// Raised only when the sender is an IVpuPortElementConnection, and only if
        /// SimulationPropertyChanged also has at least one subscriber.
        /// </summary>
        public event Action<object, PropertyChangedEventArgs> ConnectionStateChanged;

        private string name;

        /// <summary>
        /// Mirror of the connections, used by ConnectUnconnectedPortsByName; the add and remove
        /// methods below update it alongside VpuPortConnections.
        /// </summary>
        private readonly VpuPortConnectionView connectionView;

        #endregion

        #region  Constructor

        public SimulationSystem()
        {
            // Children get this object as Owner so that they can link back to the system.
            this.MetaData = new MetaDataInfo() { Owner = this };
            this.MetaDataFile = new FileReference() { Owner = this };
            this.Vpus = new ReadOnlyElementCollection<IVpu>();            
            this.vpuPortConnections = new ReadOnlyElementCollection<IVpuPortConnection>();
            this.Buses = new ReadOnlyElementCollection<IBus>();
            this.ProjectConfiguration = new ProjectConfiguration() { Owner = this };

            // Every property change of the system itself passes through NotifyDirtyFlag, so it
            // sets IsDirty and reaches the SimulationPropertyChanged subscribers.
            this.PropertyChanged += new PropertyChangedEventHandler(this.NotifyDirtyFlag);

            this.connectionView = new VpuPortConnectionView(this);
            // With PermanentUpdate off, the view may lag behind the model, so
            // ConnectUnconnectedPortsByName refreshes it before use.
            this.connectionView.PermanentUpdate = false;
        }

        #endregion

        #region IRootObject

        /// <inheritdoc/>
        public override string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // The empty lambda means no extra work runs when the name changes;
                // NotifyPropertyChangedEx handles the notification, which in turn reaches
                // NotifyDirtyFlag.
                this.SetPropertyValue(ref this.name, value, () => { }, this.NotifyPropertyChangedEx);
            }
        }

        #endregion

        #region ISimulationSystem

        /// <inheritdoc/>
        [ValidationAttribute(Constraints.MustBeValid, ExecutionPhase = ValidationPhase.All, OverriddenSeverity = ConstraintSeverity.Error)]
        public IMetaDataInfo MetaData { get; private set; }

        /// <inheritdoc/>
        public IFileReference MetaDataFile { get; private set; }

        /// <inheritdoc/>
        [ValidationAttribute(Constraints.MustBeValid, ExecutionPhase = ValidationPhase.All, OverriddenSeverity = ConstraintSeverity.Error)]
        public IProjectConfiguration ProjectConfiguration { get; private set; }

        /// <inheritdoc/>
        [ValidationAttribute(Constraints.HasElements, ExecutionPhase = ValidationPhase.Before, OverriddenSeverity = ConstraintSeverity.Fatal),
        ValidationAttribute(Constraints.ContainsOnlyUniqueObjects, ExecutionPhase = ValidationPhase.All),
        ValidationAttribute(Constraints.MustBeValid, ExecutionPhase = ValidationPhase.All, OverriddenSeverity = ConstraintSeverity.Warning),
        ValidationAttribute(Constraints.HasElements, ExecutionPhase = ValidationPhase.After, OverriddenSeverity = ConstraintSeverity.Error),
        ValidationAttribute(Constraints.HasElements, ExecutionPhase = ValidationPhase.Action, OverriddenSeverity = ConstraintSeverity.Fatal)]
        public IReadOnlyElementCollection<IVpu> Vpus { get; private set; }

        /// <inheritdoc/>
        [ValidationAttribute(Constraints.MustBeValid, ExecutionPhase = ValidationPhase.All, OverriddenSeverity = ConstraintSeverity.Error)]
        public IReadOnlyElementCollection<IVpuPortConnection> VpuPortConnections 
        {
            get
            {
                return this.vpuPortConnections;
            }
            private set
            {
                this.SetPropertyValue(ref this.vpuPortConnections, value, () => { }, this.NotifyPropertyChangedEx);
            }
        }

        /// <inheritdoc/>
        [ValidationAttribute(Constraints.MustBeValid, ExecutionPhase = ValidationPhase.All, OverriddenSeverity = ConstraintSeverity.Error),
        ValidationAttribute(Constraints.ContainsOnlyUniqueObjects, ExecutionPhase = ValidationPhase.All)]
        public IReadOnlyElementCollection<IBus> Buses { get; private set; }

        /// <inheritdoc/>
        public bool IsPropertyChanged { get; internal set; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the VPU with the caller's id, and pairs it with a VpuConfiguration owned by
        /// ProjectConfiguration; RemoveVpu later finds that configuration by the same id.
        /// </summary>
        public IVpu AddNewVpu(Guid guid)
        {
            IVpu vpu = new Vpu() { Owner = this, Id = guid };
            (vpu.MetaData as MetaDataInfo).Owner = this;
            this.Vpus.Add(vpu);
            VpuConfiguration config = new VpuConfiguration(vpu) { Owner = this.ProjectConfiguration };
            this.ProjectConfiguration.VpuConfigurations.Add(config);
            return vpu;
        }

        /// <summary>
        /// The argument must be a Vpu instance; any other IVpu makes the cast yield null, and the
        /// assignment then throws NullReferenceException.
        /// </summary>
        public void AddVpu(IVpu vpu)
        {
            (vpu as Vpu).Owner = this;
            (vpu.MetaData as MetaDataInfo).Owner = this;
            this.Vpus.Add(vpu);

            var config = new VpuConfiguration(vpu) { Owner = this.ProjectConfiguration };
            this.ProjectConfiguration.VpuConfigurations.Add(config);
        }

        public void RemoveVpu(IVpu vpu)
        {
            // The configuration is found by VPU id rather than by reference, and it is removed
            // before the VPU itself.
            this.ProjectConfiguration.VpuConfigurations.Remove(FindExistingVpuConfiguration(vpu));
            this.Vpus.Remove(vpu);
            // Runs after the VPU has left Vpus, so connections whose ports belong to it now fail
            // the Vpus.Contains checks and are removed or disconnected.
            this.CheckAndRemoveInvalidReferences();
        }

        public IBus AddNewBus(Guid busId, BusProtocolType protocolType)
        {
            IBus bus = new Bus() { Owner = this, Id = busId, ProtocolType = protocolType};
            this.Buses.Add(bus);
            return bus;
        }

        public void AddBus(IBus bus)
        {
            (bus as Bus).Owner = this;
            this.Buses.Add(bus);
        }

        /// <summary>
        /// Unlike RemoveVpu, this only drops the bus from the collection and does not call
        /// CheckAndRemoveInvalidReferences.
        /// </summary>
        public void RemoveBus(IBus bus)
        {
            this.Buses.Remove(bus);
        }

        /// <summary>
        /// The source port is set before the connection is added, so both the collection and the
        /// view receive a connection that already has its source.
        /// </summary>
        public IVpuPortConnection AddNewVpuPortConnection(IVpuPortBase sourcePort)
        {
            IVpuPortConnection vpuPortConnection = new VpuPortConnection(this);
            vpuPortConnection.SetSourcePortReference(sourcePort);
            this.VpuPortConnections.Add(vpuPortConnection);
            this.connectionView.AddVpuPortConnection(vpuPortConnection);
            return vpuPortConnection;
        }

        /// <summary>
        /// Same as the overload above, but the source is the single element at elementIndex of a
        /// vectorial port.
        /// </summary>
        public IVpuPortConnection AddNewVpuPortConnection(IVectorialVpuPort sourcePort, uint elementIndex)
        {
            IVpuPortConnection vpuPortConnection = new VpuPortConnection(this);
            vpuPortConnection.SetSourcePortReference(sourcePort, elementIndex);
            this.VpuPortConnections.Add(vpuPortConnection);
            this.connectionView.AddVpuPortConnection(vpuPortConnection);
            return vpuPortConnection;
        }

        /// <summary>
        /// The caller's connection is stored as is; no owner is assigned here, unlike the VPU and
        /// bus add methods.
        /// </summary>
        public void AddVpuPortConnection(IVpuPortConnection vpuPortConnection)
        {
            this.VpuPortConnections.Add(vpuPortConnection);
            this.connectionView.AddVpuPortConnection(vpuPortConnection);
        }

        public void RemoveVpuPortConnection(IVpuPortConnection vpuPortConnection)
        {
            this.VpuPortConnections.Remove(vpuPortConnection);
            // A dirty notification is raised explicitly, with this system as sender and
            // "RemoveVpuPortConnection" as the property name.
            this.NotifyDirtyFlag(this, new PropertyChangedEventArgs("RemoveVpuPortConnection"));
            this.connectionView.RemoveVpuPortConnection(vpuPortConnection);
        }

        public override void NotifyDirtyFlag(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Set before the subscriber check, so the system is marked dirty even when no one
            // listens.
            this.IsDirty = true;

            if (this.SimulationPropertyChanged != null)
            {
                this.SimulationPropertyChanged(sender, propertyChangedEventArgs);

                // Connection state is changed, therefore call optional handler
                if (sender is IVpuPortElementConnection)
                {
                    if (this.ConnectionStateChanged != null)
                    {
                        this.ConnectionStateChanged(sender, propertyChangedEventArgs);
                    }                  
                }
            }            
        }

        /// <summary>
        /// Returns the count that the editor's ConnectPortsWithSameName reports, computed on a
        /// freshly refreshed view whenever PermanentUpdate is off.
        /// </summary>
        public int ConnectUnconnectedPortsByName()
        {
            if (!this.connectionView.PermanentUpdate)
            {
                this.connectionView.Refresh();
            }

            var vpuPortConnectionEditor = new VpuPortConnectionEditor(this.connectionView);
            return vpuPortConnectionEditor.ConnectPortsWithSameName();
        }

        private IVpuConfiguration FindExistingVpuConfiguration(IVpu vpu)
        {
            // Configurations without a referenced VPU are skipped; the result is null when no id
            // matches.
            return this.ProjectConfiguration.VpuConfigurations.FirstOrDefault(x => x.ReferencedVpu != null && x.ReferencedVpu.Id == vpu.Id);
        }

        /// <summary>
        /// Every check always runs, so all problems are reported in one pass; a null result means
        /// none of the three checks reported anything.
        /// </summary>
        public ConstraintSeverity? Validate(ValidationPhase currentPhase)
        {
            ConstraintSeverity? result = null;

            ValidationController.EvaluateResult(this.ValidateXcpPorts(), ref result);
            ValidationController.EvaluateResult(this.ValidateVpuPortConnections(), ref result);
            ValidationController.EvaluateResult(this.ValidateSmartFeatureManagers(), ref result);
           
            return result;
        }

        /// <summary>
        /// Finds input elements fed by more than one source element. The method maps each
        /// destination element to the first source element seen for it. For example, if connection
        /// A feeds element X and connection B also feeds X, then B's entry finds X already mapped
        /// to A's element and reports X's port together with A's port.
        /// </summary>
        private ConstraintSeverity? ValidateVpuPortConnections()
        {
                        
            ConstraintSeverity? result = null;

            IDictionary<IVpuPortDataElement, IVpuPortDataElement> destinationPortToSourcePortMapping = new Dictionary<IVpuPortDataElement, IVpuPortDataElement>();
            
            foreach (var portConnection in this.VpuPortConnections)
            {
                // Connections without a source port are ignored here and do not count toward
                // duplicates.
                if (portConnection == null || portConnection.SourcePort == null)
                {                    
                    continue;
                }
                
                foreach (var sourceToDestinationMapping in portConnection.SourceElements)
                {
                    foreach(var destination in sourceToDestinationMapping.Destinations)
                    {
                        // Only destinations on non-outport ports are checked; outport destinations
                        // and entries without an owning port are skipped.
                        if (destination == null || destination.Owner == null || destination.Owner.Direction == VpuPortDirection.Outport)
                        {
                            continue;
                        }

                        var destinationPort = destination.Owner;

                        if (destinationPortToSourcePortMapping.ContainsKey(destination))
                        {
                            var existingSourcePort = destinationPortToSourcePortMapping[destination].Owner;
                            
                            // An existing source element whose Owner is null does not count as a
                            // real source, so its entry is replaced by the current source.
                            if(existingSourcePort != null)
                            {
                                OffSimMessageForwarder.Submit(new MultipleConnectionsInForVpuPortMessage(destinationPort.Name, destinationPort.Id, destinationPort.Owner.Name, destinationPort.Owner.Id, existingSourcePort.Name, existingSourcePort.Id, existingSourcePort.Owner.Name, existingSourcePort.Owner.Id), OffSimMessageType.Error);
                                result = ConstraintSeverity.Error;
                                // The first mapping is kept, so a third source feeding X is also
                                // reported against the first source, not against the second.
                                continue;
                            }
                            else
                            {
                                destinationPortToSourcePortMapping.Remove(destination);
                            }
                        }

                        destinationPortToSourcePortMapping.Add(destination, sourceToDestinationMapping.Source);
                    }
                }
            }
        
            return result;
        }

        /// <summary>
        /// Gathers the internal and external XCP service of every VPU whose target configuration
        /// has XCP enabled, then flags TCP ports that are used more than once. The same method also
        /// checks that MetaDataFile, when valid, has the MetaData file type.
        /// </summary>
        private ConstraintSeverity? ValidateXcpPorts()
        {
            ConstraintSeverity? result = null;

            List<IXcpServiceInstance> xcpPorts = new List<IXcpServiceInstance>();

            xcpPorts.AddRange(this.Vpus.Where(vpu => vpu != null && vpu.TargetSoftware != null && vpu.TargetSoftware.Configuration != null && vpu.TargetSoftware.Configuration.HasXcp).Select(vpu => vpu.TargetSoftware.InternalXcpService));
            xcpPorts.AddRange(this.Vpus.Where(vpu => vpu != null && vpu.TargetSoftware != null && vpu.TargetSoftware.Configuration != null && vpu.TargetSoftware.Configuration.HasXcp).Select(vpu => vpu.TargetSoftware.ExternalXcpService));

            // Keys each service on its TcpPort. For example, VPU1's internal service on port 5555
            // and VPU2's external service on port 5555 share a key and become non-unique items.
            var nonUniqueXcpPorts = new UniquenessCheck<ushort, XcpServiceInstance>(service => service.TcpPort);

            // OfType skips null entries and implementations other than XcpServiceInstance, so
            // those are never compared.
            foreach (var itemToTest in xcpPorts.OfType<XcpServiceInstance>())
            {
                nonUniqueXcpPorts.Append(itemToTest);
            }

            if (nonUniqueXcpPorts.HasNonUniqueItems())
            {
                result = ConstraintSeverity.Error;
                foreach (var entry in nonUniqueXcpPorts.NonUniqueItems)
                {
                    OffSimMessageForwarder.Submit(new XcpPortNotUniqueInSystemMessage(entry.TcpPort, entry.Name), OffSimMessageType.Error);
                }                
            }

            // An exception thrown while the file is read or typed is turned into an error message
            // with an unknown file type, instead of being allowed to escape Validate.
            try
            {
                if (this.MetaDataFile.IsValid)
                {
                    var currentFileType = this.MetaDataFile.FileType;

                    if (currentFileType != FileType.MetaData)
                    {
                        result = ConstraintSeverity.Error;
                        OffSimMessageForwarder.Submit(new InvalidFileReferenceDetectedMessage(this.MetaDataFile.Reference.FullName, Enum.GetName(typeof(FileType), currentFileType), Enum.GetName(typeof(FileType), FileType.MetaData)), OffSimMessageType.Error);
                    }
                }
            }
            catch (System.Exception)
            {
                result = ConstraintSeverity.Error;
                OffSimMessageForwarder.Submit(new InvalidFileReferenceDetectedMessage(this.MetaDataFile.Reference.FullName, ObjectModelResources.UnknownFileType,  Enum.GetName(typeof(FileType), FileType.MetaData)), OffSimMessageType.Error);
            }

            return result;
        }

        /// <summary>
        /// Enforces system-wide limits. TRC variable descriptions may appear at most once across
        /// all VPUs. At most one VPU may enable each of DsDaq, motion service and real-time
        /// testing. The real-time testing VPU must carry a TRZ variable description.
        /// </summary>
        private ConstraintSeverity? ValidateSmartFeatureManagers()
        {
            ConstraintSeverity? result = null;

            // Counts TRC files, not VPUs, so a single VPU holding two TRC files also yields
            // tracNum 2 and an error.
            var tracNum = Vpus.Sum(vpu => vpu.VpuFileReferences.VariableDescriptions.Count(fileReference => fileReference.FileType == FileType.TRC));

            if (tracNum > 1)
            {
                result = ConstraintSeverity.Error;
                OffSimMessageForwarder.Submit(new ToManyVpusWithTrc(tracNum), OffSimMessageType.Error);
            }

            var dsDaqNum = Vpus.Count(vpu => vpu.TargetSoftware.Configuration.SmartFeatureManagerConfiguration.HasDsDaq);

            if (dsDaqNum > 1)
            {
                result = ConstraintSeverity.Error;
                OffSimMessageForwarder.Submit(new ToManyVpusWithDsDaq(dsDaqNum), OffSimMessageType.Error);
            }

            var motionServiceNum = Vpus.Count(vpu => vpu.TargetSoftware.Configuration.SmartFeatureManagerConfiguration.HasMotionService);

            if (motionServiceNum > 1)
            {
                result = ConstraintSeverity.Error;
                OffSimMessageForwarder.Submit(new ToManyVpusWithMotionService(motionServiceNum), OffSimMessageType.Error);
            }

            var numOfRtTestVpus = Vpus.Count(vpu => vpu.TargetSoftware.Configuration.SmartFeatureManagerConfiguration.HasRealTimeTesting);

            if (numOfRtTestVpus > 1)
            {
                result = ConstraintSeverity.Error;
                OffSimMessageForwarder.Submit(new ToManyVpusWithRealTimeTesting(numOfRtTestVpus), OffSimMessageType.Error);
            }

            // Only the first real-time testing VPU is checked for a TRZ file; when there are
            // several, the count check above has already reported an error.
            var rtTestVpu = Vpus.FirstOrDefault(vpu => vpu.TargetSoftware.Configuration.SmartFeatureManagerConfiguration.HasRealTimeTesting);

            if (rtTestVpu != null)
            {
                var fileReference = rtTestVpu.VpuFileReferences.VariableDescriptions.FirstOrDefault(f => f.FileType == FileType.TRZ);

                if (fileReference == null)
                {
                    result = ConstraintSeverity.Error;
                    OffSimMessageForwarder.Submit(new MissingTrzFile(rtTestVpu.Name), OffSimMessageType.Error);
                }
            }

            return result;
        }

        /// <summary>
        /// VPUs and buses are cleaned first, and connections last, so connections are judged
        /// against the current Vpus collection.
        /// </summary>
        public override void CheckAndRemoveInvalidReferences()
        {
            foreach (var vpu in this.Vpus.OfType<Vpu>())
            {
                vpu.CheckAndRemoveInvalidReferences();
            }

            foreach (var bus in this.Buses.OfType<Bus>())
            {
                if (bus != null)
                {
                    bus.CheckAndRemoveInvalidReferences();
                }
            }

            this.CheckAndRemoveInvalidVpuPortConnections();
        }

        private void CheckAndRemoveInvalidVpuPortConnections()
        {
            // ToArray takes a snapshot, because RemoveVpuPortConnection changes VpuPortConnections
            // during the loop.
            foreach (var portConnection in this.VpuPortConnections.ToArray())
            {
                // A connection with no source or no destinations is dropped entirely.
                if ((portConnection.SourcePort == null) || (!portConnection.DestinationPorts.Any()))
                {
                    this.RemoveVpuPortConnection(portConnection);
                    continue;
                }

                // The source belongs to a VPU that is no longer in the system, so the whole
                // connection goes.
                if ((portConnection.SourcePort != null) && (portConnection.SourcePort.Owner != null) && (!this.Vpus.Contains(portConnection.SourcePort.Owner.Id)))
                {
                    this.RemoveVpuPortConnection(portConnection);
                    continue;
                }

                if (portConnection.DestinationPorts.LongLength == 0)
                {
                    this.RemoveVpuPortConnection(portConnection);
                }
                else
                {
                    // Only the destinations on VPUs that are no longer in the system are
                    // disconnected; the connection itself is kept for its remaining destinations.
                    foreach (var destinationPort in portConnection.DestinationPorts)
                    {
                        if ((destinationPort != null) && (destinationPort.Owner != null) && (!this.Vpus.Contains(destinationPort.Owner.Id)))
                        {
                            portConnection.DisconnectFromVpuPort(destinationPort);
                        }
                    }
                }

                // Each connection that was not skipped by continue then prunes its own internal
                // references, if it implements IReferenceHolder.
                var element = portConnection as IReferenceHolder;
                if (element != null)
                {
                    element.CheckAndRemoveInvalidReferences();
                }
            }
        }

        #endregion
    }
}
