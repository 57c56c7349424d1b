#region using

using System;
using torneTec.Veos.Common.Libraries.WcfTypes;
using torneTec.Veos.Common.Libraries.VeosTypes;

#endregion

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Messages
{
    /// <summary>
    /// Validation process has begun.
    /// </summary>
    public class ValidationStartedMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationStartedMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="objectName">Name of the object that validation process starts.</param>
        /// <param name="objectLink">Link id of the object that validation process starts.</param>
        public ValidationStartedMessage(string objectName, Guid objectLink) :
            base(Severity.Hint)
        {
            // All messages in this file share main module 99 and sub-module 1570. Each type is
            // told apart by its MessageCode, 1 to 20.
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 1;
            // The parameter pairs the root object's Id with its name.
            AddParameter(new OffSimMessageParameter(objectLink, objectName));
        }
    }

    /// <summary>
    /// Validation successfully completed without errors.
    /// </summary>
    public class ValidationCompletedMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationCompletedMessage"/> class.
        /// </summary>
        public ValidationCompletedMessage() :
              base(Severity.Hint)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            // Sent only when no warnings were counted; code 8 is the counterpart.
            MessageCode = 2;
        }
    }

    /// <summary>
    /// Validation was unsuccessful due to errors.
    /// </summary>
    public class ValidationErrorMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationErrorMessage"/> class.
        /// </summary>
        public ValidationErrorMessage() :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            // Sent just before validation stops on an Error-severity failure.
            MessageCode = 3;
        }
    }

    /// <summary>
    /// An exception was thrown during validation process.
    /// </summary>
    public class InternalValidationErrorMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InternalValidationErrorMessage"/> class.
        /// </summary>
        public InternalValidationErrorMessage() :
            base(Severity.Fatal)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 4;
        }
    }

    /// <summary>
    /// A collection is empty.
    /// </summary>
    public class EmptyCollectionErrorMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyCollectionErrorMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="elementName">Name of the element that is empty.</param>
        /// <param name="elementId">Id of the element that is empty.</param>
        /// <param name="collectionName">Name of the property collection that is empty.</param>
        public EmptyCollectionErrorMessage(string elementName, Guid elementId, string collectionName) :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 5;
            // The element is passed as an id-and-name pair; the collection name follows as plain
            // text.
            AddParameter(new OffSimMessageParameter(elementId, elementName));
            AddParameter(collectionName);
        }
    }

    /// <summary>
    /// Invalid reference found.
    /// </summary>
    public class InvalidReferenceFoundMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidReferenceFoundMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="referenceId">Id of the reference.</param>
        public InvalidReferenceFoundMessage(string referenceId) :
            base(Severity.Information)
        {
            // Uses the detailed dialog format, unlike the plain format of the messages before it.
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 6;
            AddParameter(referenceId);
        }
    }

    /// <summary>
    /// A file could not be found.
    /// </summary>
    public class FileNotFoundMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileNotFoundMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="fileName">Name of the missing file.</param>
        public FileNotFoundMessage(string fileName) :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 7;
            AddParameter(fileName);
        }
    }

    /// <summary>
    /// Validation successfully completed with integrity violations.
    /// </summary>
    public class ValidationFinishedWithErrorsMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationFinishedWithErrorsMessage"/> class.
        /// </summary>
        public ValidationFinishedWithErrorsMessage() :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            // Sent when the step queue was finished but one or more warnings were counted.
            MessageCode = 8;
        }
    }

    /// <summary>
    /// A violation of the namespace rules was detected.
    /// </summary>
    public class NamespaceViolationErrorMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NamespaceViolationErrorMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="elementName">Name of the element that causes the violation.</param>
        /// <param name="link">Link id of the element that causes the violation.</param>
        /// <param name="listName">Name of the property collection that is empty.</param>
        /// <param name="itemName">Name of the element that is empty.</param>
        public NamespaceViolationErrorMessage(string elementName, Guid link, string listName, string itemName) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 9;
            // The order of the parameters is element, list name, then item name.
            AddParameter(new OffSimMessageParameter(link, elementName));
            AddParameter(listName);
            AddParameter(itemName);
        }
    }

    /// <summary>
    /// A bus contains no messages.
    /// </summary>
    public class BusContainsNoMessagesMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BusContainsNoMessagesMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="busName">Name of the bus.</param>
        /// <param name="busLink">Link id of the bus.</param>
        public BusContainsNoMessagesMessage(string busName, Guid busLink) :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 10;
            AddParameter(new OffSimMessageParameter(busLink, busName));
        }
    }

    /// <summary>
    /// The pdu id was found to be invalid
    /// </summary>
    public class PDUIdentifierInvalidMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDUIdentifierInvalidMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="busName">Name of the bus.</param>
        /// <param name="busLink">Link Id of the bus.</param>
        /// <param name="pduId">PDU identifier</param>
        /// <param name="containerName">Name of the instance detected being incorrect.</param>
        /// <param name="identifierType">Identifier type of the instance (Pdu or message container).</param>
        public PDUIdentifierInvalidMessage(string busName,Guid busLink,int pduId, string containerName, string identifierType) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 11;
            AddParameter(new OffSimMessageParameter(busLink, busName));
            // The PDU id is added as an int, not converted to text.
            AddParameter(pduId);
            AddParameter(containerName);
            AddParameter(identifierType);
        }
    }

    /// <summary>
    /// A bus controller does not transceive any messages.
    /// </summary>
    public class BusControllerTransceivesNoMessagesMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BusControllerTransceivesNoMessagesMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="controllerName">Name of the bus.</param>
        /// <param name="controllerLink">Link id of the bus.</param>
        public BusControllerTransceivesNoMessagesMessage(string controllerName, Guid controllerLink) :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 12;
            AddParameter(new OffSimMessageParameter(controllerLink, controllerName));
        }
    }

    /// <summary>
    /// A simulation model refers to a target simulation module which can't be resolved.
    /// </summary>
    public class UnknownTargetSimulationModuleMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownTargetSimulationModuleMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="tsmName">Name of the unknown simulation module.</param>
        public UnknownTargetSimulationModuleMessage(string tsmName) :
            base(Severity.Hint)
        {
            // Hint severity, so an unresolved module is reported without an error.
            DialogFormat = DialogFormat.Err;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 13;
            AddParameter(tsmName);
        }
    }

    /// <summary>
    /// A reference check detected an exception.
    /// </summary>
    public class NullReferenceDetectedMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NullReferenceDetectedMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="propertyName">Name of the property that doesn't fit the constraint.</param>
        /// <param name="objectId">Id of the element that causes the NullReference.</param>
        public NullReferenceDetectedMessage(string propertyName, string objectId) :
            base(Severity.Fatal)
        {
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 14;
            AddParameter(propertyName);
            AddParameter(objectId);
        }
    }
    
    /// <summary>
    /// A positive value is required.
    /// </summary>
    public class ValueMustBePositiveMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueMustBePositiveMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="propertyName">Name of the property that must be positive.</param>
        /// <param name="elementName">Name of the element that has the property.</param>
        /// <param name="elementLink">Id of the element that has the property.</param>
        public ValueMustBePositiveMessage(string propertyName, string elementName, Guid elementLink) :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 15;
            AddParameter(propertyName);
            AddParameter(new OffSimMessageParameter(elementLink, elementName));
        }
    }

    /// <summary>
    /// A value that is not negative is required.
    /// </summary>
    public class ValueMustNotBeNegativeMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueMustNotBeNegativeMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="propertyName">Name of the property that must not be negative.</param>
        /// <param name="elementName">Name of the element that has the property.</param>
        /// <param name="elementLink">Id of the element that has the property.</param>
        public ValueMustNotBeNegativeMessage(string propertyName, string elementName, Guid elementLink) :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 16;
            AddParameter(propertyName);
            AddParameter(new OffSimMessageParameter(elementLink, elementName));
        }
    }

    /// <summary>
    /// The string must be a matching a C identifier.
    /// </summary>
    public class ValueIsNotAValidCIdentifierMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueIsNotAValidCIdentifierMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        /// <param name="elementName">Id of the element that has the property.</param>
        /// <param name="elementLink">Name of the element that has the property.</param>
        /// <param name="invalidValue">Invalid value.</param>
        public ValueIsNotAValidCIdentifierMessage(string propertyName, string elementName, Guid elementLink, string invalidValue) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 17;
            AddParameter(propertyName);
            AddParameter(new OffSimMessageParameter(elementLink, elementName));
            AddParameter(invalidValue);
        }
    }

    /// <summary>
    /// A value should not be empty.
    /// </summary>
    public class StringMustNotBeEmptyMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StringMustNotBeEmptyMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="propertyName">Name of the string value</param>
        /// <param name="elementName">Name of the element that has the property.</param>
        /// <param name="elementLink">Link id of the element that has the property.</param>
        public StringMustNotBeEmptyMessage(string propertyName, string elementName, Guid elementLink) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 18;
            // The element comes before the property name here, while codes 15 to 17 put the
            // property name first.
            AddParameter(new OffSimMessageParameter(elementLink, elementName));
            AddParameter(propertyName);
        }
    }
    
    /// <summary>
    /// A guid should not be empty.
    /// </summary>
    public class GuidMustNotBeEmptyMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GuidMustNotBeEmptyMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="propertyName">Name of the guid field.</param>
        /// <param name="objectId">Name of the element that has the property.</param>
        public GuidMustNotBeEmptyMessage(string propertyName, string objectId) :
            base(Severity.Fatal)
        {
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 19;
            // Both parameters are plain strings; no id-and-name pair is built.
            AddParameter(propertyName);
            AddParameter(objectId);
        }
    }
    
    /// <summary>
    /// The setter of a property was called and no owner exists.
    /// </summary>
    public class NoOwnerSetMessage : OffSimRawMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoOwnerSetMessage"/> class
        /// using the given parameters.
        /// </summary>
        /// <param name="objectName">Name of the owner</param>
        /// <param name="objectLink">Id of the owner.</param>
        public NoOwnerSetMessage(string objectName, Guid objectLink) :
            base(Severity.Fatal)
        {
            DialogFormat = DialogFormat.ErrDetail;
            MainModuleNumber = 99;
            SubModuleNumber = 1570; //VEOS_MOD_VEOSOBJECTMODEL
            ModuleName = "VeosObjectModel";
            MessageCode = 20;
            // The parameter pairs the owner's id with its name.
            AddParameter(new OffSimMessageParameter(objectLink, objectName));
        }
    }

}
