#region using

using System;
using torneTec.Veos.Common.Libraries.WcfTypes;
using torneTec.Veos.Common.Libraries.VeosTypes;

#endregion

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Messages
{
    /// <summary>
    /// An input of a VPU port is fed by more than one source.
    /// </summary>
    public class MultipleConnectionsInForVpuPortMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultipleConnectionsInForVpuPortMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="destinationPortName">Name of the destination port.</param>
        /// <param name="destinationPortLink">Link id of the destination port.</param>
        /// <param name="destinationVpuName">Name of the destination VPU.</param>
        /// <param name="destinationVpuLink">Link id of the destination VPU.</param>
        /// <param name="sourcePortName">Name of the source port.</param>
        /// <param name="sourcePortLink">Link id of the source port.</param>
        /// <param name="sourceVpuName">Name of the source VPU.</param>
        /// <param name="sourceVpuLink">Link id of the source VPU.</param>
        public MultipleConnectionsInForVpuPortMessage(string destinationPortName, Guid destinationPortLink, string destinationVpuName, Guid destinationVpuLink, string sourcePortName, Guid sourcePortLink, string sourceVpuName, Guid sourceVpuLink) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 21;
            AddParameter(new OffSimMessageParameter(destinationPortLink, destinationPortName));
            AddParameter(new OffSimMessageParameter(destinationVpuLink, destinationVpuName));
            AddParameter(new OffSimMessageParameter(sourcePortLink, sourcePortName));
            AddParameter(new OffSimMessageParameter(sourceVpuLink, sourceVpuName));
        }
    }

    /// <summary>
    /// An XCP TCP port is used by more than one XCP service in the system.
    /// </summary>
    public class XcpPortNotUniqueInSystemMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XcpPortNotUniqueInSystemMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="tcpPort">The TCP port that is used more than once.</param>
        /// <param name="serviceName">Name of the XCP service.</param>
        public XcpPortNotUniqueInSystemMessage(ushort tcpPort, string serviceName) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 22;
            AddParameter((int)tcpPort);
            AddParameter(serviceName);
        }
    }

    /// <summary>
    /// A file reference points at a file of the wrong type.
    /// </summary>
    public class InvalidFileReferenceDetectedMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidFileReferenceDetectedMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="fileName">Name of the referenced file.</param>
        /// <param name="fileType">Type of the referenced file.</param>
        /// <param name="expectedFileType">File type that was expected.</param>
        public InvalidFileReferenceDetectedMessage(string fileName, string fileType, string expectedFileType) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 23;
            AddParameter(fileName);
            AddParameter(fileType);
            AddParameter(expectedFileType);
        }
    }

    /// <summary>
    /// More than one TRC file is used in the system.
    /// </summary>
    public class ToManyVpusWithTrc : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToManyVpusWithTrc"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="numberOfFiles">Number of TRC files in the system.</param>
        public ToManyVpusWithTrc(int numberOfFiles) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 24;
            AddParameter(numberOfFiles);
        }
    }

    /// <summary>
    /// More than one VPU uses the DS DAQ service.
    /// </summary>
    public class ToManyVpusWithDsDaq : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToManyVpusWithDsDaq"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="numberOfVpus">Number of VPUs that use the DS DAQ service.</param>
        public ToManyVpusWithDsDaq(int numberOfVpus) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 25;
            AddParameter(numberOfVpus);
        }
    }

    /// <summary>
    /// More than one VPU uses the motion service.
    /// </summary>
    public class ToManyVpusWithMotionService : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToManyVpusWithMotionService"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="numberOfVpus">Number of VPUs that use the motion service.</param>
        public ToManyVpusWithMotionService(int numberOfVpus) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 26;
            AddParameter(numberOfVpus);
        }
    }

    /// <summary>
    /// More than one VPU uses real-time testing.
    /// </summary>
    public class ToManyVpusWithRealTimeTesting : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToManyVpusWithRealTimeTesting"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="numberOfVpus">Number of VPUs that use real-time testing.</param>
        public ToManyVpusWithRealTimeTesting(int numberOfVpus) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 27;
            AddParameter(numberOfVpus);
        }
    }

    /// <summary>
    /// A VPU with real-time testing has no TRZ file.
    /// </summary>
    public class MissingTrzFile : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MissingTrzFile"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="vpuName">Name of the VPU without a TRZ file.</param>
        public MissingTrzFile(string vpuName) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 28;
            AddParameter(vpuName);
        }
    }

    /// <summary>
    /// A VPU port's direction does not allow it as the source or destination of a connection.
    /// </summary>
    public class VpuPortCannotBeUsedAsTargetPortMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VpuPortCannotBeUsedAsTargetPortMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="portName">Name of the port.</param>
        /// <param name="portLink">Link id of the port.</param>
        /// <param name="direction">Direction of the port.</param>
        /// <param name="target">Role of the port in the connection (source or destination).</param>
        public VpuPortCannotBeUsedAsTargetPortMessage(string portName, Guid portLink, string direction, string target) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 29;
            AddParameter(new OffSimMessageParameter(portLink, portName));
            AddParameter(direction);
            AddParameter(target);
        }
    }

    /// <summary>
    /// A VPU port is connected to itself.
    /// </summary>
    public class ConnectionLoopDetectedMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionLoopDetectedMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="portName">Name of the port.</param>
        /// <param name="portLink">Link id of the port.</param>
        public ConnectionLoopDetectedMessage(string portName, Guid portLink) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 30;
            AddParameter(new OffSimMessageParameter(portLink, portName));
        }
    }

    /// <summary>
    /// A port of a VPU is connected to a port of the same VPU.
    /// </summary>
    public class VpuMustNotBeConnectedToItselfMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VpuMustNotBeConnectedToItselfMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="vpuName">Name of the VPU.</param>
        /// <param name="vpuLink">Link id of the VPU.</param>
        /// <param name="portName">Name of the port.</param>
        /// <param name="portLink">Link id of the port.</param>
        public VpuMustNotBeConnectedToItselfMessage(string vpuName, Guid vpuLink, string portName, Guid portLink) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 31;
            AddParameter(new OffSimMessageParameter(vpuLink, vpuName));
            AddParameter(new OffSimMessageParameter(portLink, portName));
        }
    }

    /// <summary>
    /// A port data element's index lies outside its vectorial port's array size.
    /// </summary>
    public class VpuPortConnectionInvalidMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VpuPortConnectionInvalidMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="portName">Name of the port.</param>
        /// <param name="portLink">Link id of the port.</param>
        /// <param name="elementIndex">Index of the port data element.</param>
        /// <param name="arraySize">Array size of the vectorial port.</param>
        public VpuPortConnectionInvalidMessage(string portName, Guid portLink, int elementIndex, int arraySize) :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 32;
            AddParameter(new OffSimMessageParameter(portLink, portName));
            AddParameter(elementIndex);
            AddParameter(arraySize);
        }
    }

    /// <summary>
    /// A destination port data element is already connected to a sender.
    /// </summary>
    public class DestinationVpuPortMustHaveOnlyOneSenderMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DestinationVpuPortMustHaveOnlyOneSenderMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="elementName">Name of the port data element.</param>
        /// <param name="vpuName">Name of the VPU.</param>
        /// <param name="vpuLink">Link id of the VPU.</param>
        public DestinationVpuPortMustHaveOnlyOneSenderMessage(string elementName, string vpuName, Guid vpuLink) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 33;
            AddParameter(elementName);
            AddParameter(new OffSimMessageParameter(vpuLink, vpuName));
        }
    }

    /// <summary>
    /// Reports how many validation steps were executed.
    /// </summary>
    public class NumberOfValidationStepsExecutedMessages : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumberOfValidationStepsExecutedMessages"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="numberOfSteps">Number of validation steps that were executed.</param>
        public NumberOfValidationStepsExecutedMessages(int numberOfSteps) :
            base(Severity.Hint)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 34;
            AddParameter(numberOfSteps);
        }
    }

    /// <summary>
    /// A rate must divide one second evenly.
    /// </summary>
    public class ValueMustDivideOneSecondMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueMustDivideOneSecondMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="propertyName">Name of the property that must divide one second.</param>
        /// <param name="elementName">Name of the element that has the property.</param>
        /// <param name="elementLink">Id of the element that has the property.</param>
        public ValueMustDivideOneSecondMessage(string propertyName, string elementName, Guid elementLink) :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 35;
            AddParameter(propertyName);
            AddParameter(new OffSimMessageParameter(elementLink, elementName));
        }
    }

    /// <summary>
    /// A value lies outside its allowed range (-1e100 to 1e100).
    /// </summary>
    public class ValueOutOfRangeMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueOutOfRangeMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="propertyName">Name of the property that is out of range.</param>
        /// <param name="elementName">Name of the element that has the property.</param>
        /// <param name="elementLink">Id of the element that has the property.</param>
        public ValueOutOfRangeMessage(string propertyName, string elementName, Guid elementLink) :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 36;
            AddParameter(propertyName);
            AddParameter(new OffSimMessageParameter(elementLink, elementName));
        }
    }
}
