/*
 * Walks a root object graph by reflection, turns validation attributes on public properties into
 * queued steps, runs the steps in FIFO order and reports the outcome through
 * OffSimMessageForwarder. StartValidation queues the root's steps and ValidateInternal drains the
 * queue. After each step runs, PropagateToNextObject reads the checked property's value and queues
 * steps for the simulation objects it holds, so the graph is discovered while the checks run.
 * processedItems makes each object expand once per run. Each order carries the nearest named
 * object, its namespace, picked as the walk descends and falling back to the root.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Interfaces.Base;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Messages;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Validation;
using torneTec.Veos.Common.Libraries.VeosTypes;
using torneTec.Veos.Common.Libraries.VeosObjectModel.Properties;

#endregion

namespace torneTec.Veos.Common.Libraries.VeosObjectModel.Internal.Validation
{
    /// <summary>
    /// Complex validation operation that is able to create many validation steps and execute all of them.
    /// </summary>
    internal class ValidationController
    {
        #region Constants

        /// <summary>
        /// The order built for each IValidatableObject targets this property of the object.
        /// </summary>
        private const string PropertyNameId = "Id";

        #endregion

        #region Fields
        /// <summary>
        /// Root of the graph, and the namespace used when no nearer named object is known.
        /// </summary>
        private readonly IRootObject objectToCheck;
        /// <summary>
        /// Objects already expanded in this run, cleared at each start; List.Contains makes
        /// membership follow the objects' Equals.
        /// </summary>
        private readonly IList<ISimulationObject> processedItems;
        /// <summary>
        /// Steps are appended both while the graph is built and while the queue is being drained.
        /// </summary>
        private readonly Queue<ValidationStep> stepsToProcess;
        /// <summary>
        /// True for the whole of StartValidation; a nested call throws instead of clearing the
        /// shared collections mid-run.
        /// </summary>
        private bool locked;
        #endregion

        #region Properties

        /// <summary>
        /// In the case that the result is <c>false</c>, you should not attach the <see cref="RootObject"/> to the simulator or simulate it.
        /// </summary>
        public bool ValidationResult
        {
            // Reset to false at each start and set true only when a run ends with no counted
            // Warning failures; stays false when an exception leaves the run.
            get; private set;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the fields to handle the procedure.
        /// </summary>
        /// <param name="objectToCheck">The <see cref="RootObject"/> to be validated.</param>
        /// <returns>A <see cref="ValidationController"/> that was initialized.</returns>
        public static ValidationController Create(IRootObject objectToCheck)
        {
            return new ValidationController(objectToCheck);
        }

        private ValidationController(IRootObject objectToCheck)
        {
            if (null == objectToCheck)
            {
                throw new ArgumentNullException("objectToCheck");
            }
            this.objectToCheck = objectToCheck;
            processedItems = new List<ISimulationObject>();
            stepsToProcess = new Queue<ValidationStep>();
            locked = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Folds a severity into a running maximum. A null result changes nothing, a null running
        /// value takes the result, and otherwise the greater enum value is kept. Example: running
        /// Warning with result Error gives Error; running Error with result Warning stays Error.
        /// </summary>
        public static void EvaluateResult(ConstraintSeverity? result, ref ConstraintSeverity? realResult)
        {
            if (result == null)
            {
                return;
            }
            if (realResult == null)
            {
                realResult = result.Value;
                return;
            }
            if (realResult.Value < result.Value)
            {
                realResult = result.Value;
            }

        }

        /// <summary>
        /// Starts the validation procedure of the <see cref="RootObject"/>.
        /// </summary>
        /// <param name="validationPhase">The <see cref="ValidationPhase"/> to be used.</param>
        /// <exception cref="ValidationException">Non reentrant method.</exception>
        public void StartValidation(ValidationPhase validationPhase)
        {
            if (locked)
            {
                throw new ValidationException(ObjectModelResources.ValidationMethodIsNotReentrant);
            }
            locked = true;

            // State is reset before any step is built, so results of a previous run do not carry
            // over.
            ValidationResult = false;
            processedItems.Clear();
            stepsToProcess.Clear();
            OffSimMessageForwarder.Submit(new ValidationStartedMessage(objectToCheck.Name, objectToCheck.Id), OffSimMessageType.Info);
            try
            {
                // The root is its own namespace. This only queues steps; nothing is checked until
                // ValidateInternal runs.
                CreateValidationOrdersForObject(objectToCheck, validationPhase, objectToCheck);

                ValidateInternal();
            }
            finally
            {
                // Runs on success and on exception alike, so the controller can be started again
                // after a failed run.
                locked = false;
                //Important to call. Otherwise, the name sample will be used in further messages.
                OffSimMessageForwarder.RemoveContext();
            }
        }

        /// <summary>
        /// Runs the queued steps in FIFO order. A failed Warning only adds to the count; a failed
        /// Error or Fatal ends validation at once.
        /// </summary>
        private void ValidateInternal()
        {
            // Counts failed Warning steps only; this count alone decides the final result.
            int errors = 0;
            int executedSteps = 0;

            while (stepsToProcess.Count > 0)
            {
                var currentStep = stepsToProcess.Dequeue();

                try
                {
                    executedSteps ++;
                    
                    // A failed step of severity Error or higher throws below. That exception, like
                    // any other from Execute, is caught by the catch here and leaves wrapped in a
                    // ValidationException, so the queue is abandoned and ValidationResult stays
                    // false.
                    if (!currentStep.Execute())
                    {
                        if (currentStep.Constraint.Severity >= ConstraintSeverity.Error)
                        {
                            ValidationResult = false;
                            OffSimMessageForwarder.Submit(new ValidationErrorMessage(), OffSimMessageType.Error);
                            throw new ValidationException(ObjectModelResources.FailedValidationErrorMessage);
                        }
                        if (currentStep.Constraint.Severity == ConstraintSeverity.Warning)
                        {
                            // Only Warning failures are counted. Failures below Warning pass
                            // without a count.
                            errors++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new ValidationException("Internal error during validation.", ex);
                }

                
                // Reads the property value again after the check and queues the checks of the
                // objects it holds. A failure here is only written to debug output and does not
                // fail validation.
                if (currentStep.Order != null)
                {
                    try
                    {
                        // The value is read after the check has run, so for properties whose eager
                        // descent was skipped (ReferenceMustNotBeNull) the children are only
                        // queued here.
                        PropagateToNextObject(currentStep.Order.GetPropertyValue(), currentStep.Order);
                    }
                    catch (Exception)
                    {
                        SimulatorOutput.WriteLine("Error during the conversion of the property value to ISimulationObject. Ignoring property.", OutputMode.Debug);
                    }
                }
            }
            OffSimMessageForwarder.Submit(new NumberOfValidationStepsExecutedMessages(executedSteps), OffSimMessageType.Error);

            // Example: three failed Warning steps give errors = 3, so
            // ValidationFinishedWithErrorsMessage is sent and the result is false; zero gives
            // ValidationCompletedMessage and true.
            ValidationResult = EvaluateErrors(errors);
        }

        private bool EvaluateErrors(int errorCount)
        {

            var hasIntegrity = (0 == errorCount);

            if (hasIntegrity)
            {
                OffSimMessageForwarder.Submit(new ValidationCompletedMessage(), OffSimMessageType.Info);
            }

            if (!hasIntegrity)
            {
                OffSimMessageForwarder.Submit(new ValidationFinishedWithErrorsMessage(), OffSimMessageType.Error);
            }

            return hasIntegrity;
        }

        private void PropagateToNextObject(object nextObject, IValidationOrder currentOrder)
        {
            if (null == currentOrder)
            {
                return;
            }
            
            if (nextObject != null)
            {
                // Namespace for the children: the checked object if it is named, otherwise the
                // namespace stored in its order, otherwise the root.
                INamedSimulationObject recentNamedObject = objectToCheck;

                if (currentOrder.ObjectToCheck is INamedSimulationObject)
                {
                    recentNamedObject = (INamedSimulationObject)currentOrder.ObjectToCheck;
                }
                else if (currentOrder is ValidationOrder)
                {
                    recentNamedObject = ((ValidationOrder)currentOrder).ObjectNamespace;
                }

                // A value that is both a simulation object and enumerable goes through both
                // branches; the processedItems check keeps it from being expanded twice.
                if (nextObject is ISimulationObject)
                {
                    CreateValidationOrdersForObject((ISimulationObject)nextObject, currentOrder.CurrentPhase, recentNamedObject);
                }
                
                if (nextObject is IEnumerable)
                {
                    var enumerablePropertyValue = nextObject as IEnumerable;

                    IEnumerator enumerator = enumerablePropertyValue.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        // The walk of the items stops at the first item that is not a simulation
                        // object; items after it are not visited.
                        if(!(enumerator.Current is ISimulationObject))
                        {
                            return;
                        }
                        CreateValidationOrdersForObject(enumerator.Current as ISimulationObject, currentOrder.CurrentPhase, recentNamedObject);
                    }
                }
            }
        }

        private void CreateValidationOrdersForObject(ISimulationObject simulationObject, ValidationPhase validationPhase, INamedSimulationObject recentNamedObject)
        {
            if (null == simulationObject)
            {
                return;
            }

            // Callers may pass null; the root then serves as namespace.
            if (recentNamedObject == null)
            {
                recentNamedObject = objectToCheck;
            }

            // An object already processed is skipped, so the walk ends at owners and at objects
            // reached through several paths.
            if (processedItems.Contains(simulationObject))
            {
                return;
            }

            // Marked before its properties are expanded, so a cycle leading back to this object
            // ends at the check above.
            processedItems.Add(simulationObject);

            // An enumerable object is treated as a container: its items are expanded and its own
            // properties are not scanned for attributes.
            if (!(simulationObject is IEnumerable))
            {
                CreateValidationOrdersForSimulationObject(simulationObject, recentNamedObject, validationPhase);
            }
            else
            {
                CreateValidationOrdersForEnumerable((IEnumerable)simulationObject, recentNamedObject, validationPhase);
            }

            // Independent of the branch above, so a validatable collection gets both item
            // expansion and its own step.
            if (simulationObject is IValidatableObject)
            {
                CreateValidationOrdersForValidatableObject((IValidatableObject)simulationObject, recentNamedObject, validationPhase);
            }
        }

        private void CreateValidationOrdersForSimulationObject(ISimulationObject simulationObject, INamedSimulationObject recentNamedObject, ValidationPhase validationPhase)
        {
            var type = simulationObject.GetType();
            // Type.GetProperties without flags returns public properties only, so attributes on
            // non-public properties are never seen.
            var propertyInfos = type.GetProperties();

            foreach (var propertyInfo in propertyInfos)
            {
                if (null == propertyInfo)
                {
                    continue;
                }

                var ignoreFurtherValidation = false;

                // Inherited attributes count too. Each attribute yields at most one step, because
                // the phase filter may drop it.
                var foundAttributes = propertyInfo.GetCustomAttributes(typeof(ValidationAttribute), true).OfType<ValidationAttribute>().ToArray();
                foreach (var foundAttribute in foundAttributes)
                {
                    ExtractValidationStepFromValidationAttribute(
                        simulationObject, 
                        recentNamedObject, 
                        propertyInfo, 
                        foundAttribute, 
                        validationPhase);
                    // Any ReferenceMustNotBeNull attribute cancels the eager descent below; the
                    // value is then reached through PropagateToNextObject once its step has run.
                    ignoreFurtherValidation = ignoreFurtherValidation || (foundAttribute.Constraint == VeosObjectModel.Validation.Constraints.ReferenceMustNotBeNull);
                }

                if (ignoreFurtherValidation)
                {
                    continue;
                }

                //this is for speeding up the validation process, by analyzing the relations and knowing the validation phase
                ExtractValidationStepFromPropertyInfo(simulationObject, recentNamedObject, propertyInfo, validationPhase);
            }
        }

        private void CreateValidationOrdersForEnumerable(IEnumerable enumerableObject, INamedSimulationObject recentNamedObject, ValidationPhase validationPhase)
        {
			IEnumerator enumerator = enumerableObject.GetEnumerator();
            
            // An empty collection queues nothing.
            if (!enumerator.MoveNext())
            {
				return;
			}
            
            // Only the first item is type-checked. If it is not a simulation object the whole
            // collection is skipped; otherwise later non-simulation items arrive as null and are
            // ignored.
            if (enumerator.Current is ISimulationObject)
            {
                do
                {
                    CreateValidationOrdersForObject(enumerator.Current as ISimulationObject, validationPhase, recentNamedObject);
                } while (enumerator.MoveNext());
            }
        }

     
        private void CreateValidationOrdersForValidatableObject(IValidatableObject simulationObject, INamedSimulationObject recentNamedObject, ValidationPhase validationPhase)
        {
            // One step per validatable object, pairing a new ValidatableObjectConstraint with an
            // order on its Id property; the namespace is set only when the factory returns a
            // concrete ValidationOrder.
            IValidationOrder order = ValidationOrder.CreateValidationOrder((ISimulationObject)simulationObject, PropertyNameId, validationPhase);
            if(order is ValidationOrder)
            {
                ((ValidationOrder)order).ObjectNamespace = recentNamedObject;
            }
            IValidationConstraint constraint = new Constraints.ValidatableObjectConstraint();
            stepsToProcess.Enqueue(ValidationStep.CreateNewStep(constraint, order));
        }

        private void ExtractValidationStepFromPropertyInfo(ISimulationObject simulationObject, INamedSimulationObject recentNamedObject, PropertyInfo propertyInfo, ValidationPhase validationPhase)
        {
            // Descends only into properties whose declared type implements ISimulationObject.
            // GetInterfaces does not list a type itself, so a property declared exactly as
            // ISimulationObject does not pass.
            if (!propertyInfo.PropertyType.GetInterfaces().Contains(typeof(ISimulationObject)))
            {
                return;
            }

            // A property with ReferenceAttribute is not descended from here.
            var foundAttributes = propertyInfo.GetCustomAttributes(typeof(ReferenceAttribute), true);

            if (!foundAttributes.Any())
            {
                // Any valid object qualifies a change of the namespace
                var objectToUseForNamespace = recentNamedObject;
                if (simulationObject is INamedSimulationObject)
                {
                    objectToUseForNamespace = (INamedSimulationObject)simulationObject;
                }

                // The value is read now, while steps are being built; a value that is not a
                // simulation object becomes null and is ignored.
                var value = propertyInfo.GetValue(simulationObject,null);
                CreateValidationOrdersForObject(value as ISimulationObject, validationPhase, objectToUseForNamespace);
            }
        }
        
        private void ExtractValidationStepFromValidationAttribute(ISimulationObject simulationObject, INamedSimulationObject recentNamedObject, PropertyInfo propertyInfo, ValidationAttribute foundAttribute, ValidationPhase validationPhase)
        {
            if (null == foundAttribute)
            {
                return;
            }

            // A step is made when either phase is Undefined or both phases match. Example: an
            // Undefined attribute runs in every phase, and a run with Undefined phase takes every
            // attribute.
            if ((foundAttribute.ExecutionPhase != ValidationPhase.Undefined) && (validationPhase != ValidationPhase.Undefined) && (validationPhase != foundAttribute.ExecutionPhase))
            {
                return;
            }

            // Flyweight constraints are shared, so the severity change below wraps the constraint
            // instead of changing it.
            IValidationConstraint validationConstraint = ConstraintFlyweights.GetValidationConstraint(foundAttribute.Constraint);

            var valueToUseForNamespace = recentNamedObject;
            if (simulationObject is INamedSimulationObject)
            {
                valueToUseForNamespace = (INamedSimulationObject)simulationObject;
            }

            var validationOrder = ValidationOrder.CreateValidationOrder(simulationObject, propertyInfo.Name, validationPhase);
            if(validationOrder is ValidationOrder)
            {
                ((ValidationOrder)validationOrder).ObjectNamespace = valueToUseForNamespace;
            }

            // Severity can only be raised. Example: a constraint at Warning with an override of
            // Error is wrapped to report Error; an override at or below Warning leaves it
            // unchanged.
            if (foundAttribute.OverriddenSeverity > validationConstraint.Severity)
            {
                validationConstraint = new Constraints.ConstraintAdapter(validationConstraint, foundAttribute.OverriddenSeverity);
            }

            var step = ValidationStep.CreateNewStep(validationConstraint, validationOrder);

            stepsToProcess.Enqueue(step);
        }

        #endregion
    }
}
