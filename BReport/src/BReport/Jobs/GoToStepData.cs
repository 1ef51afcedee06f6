/*
 * Holds the target of a go-to-step action and resolves it against a job. XMLNodeSet reads that
 * target from a child element of the given node: a literal step key plus a fixed-step selector.
 * GetStep then uses the selector to pick one of three things: the step stored under that key, the
 * caller's current step, or a step found relative to the current one through the job's step
 * collection. A null result means no step is selected.
 */
using System;
using ZalriLor.Interfaces;
using ZalriLor;
using System.Xml;

namespace BReport.Jobs
{
    /// <summary>
    /// Store data for action GoToStep
    /// </summary>
    public partial class GoToStepData : IXMLSupport
    {
        #region Variables

        /// <summary>
        /// Key of a specific step. GetStep reads it only when FixedStepKey is Unknown.
        /// </summary>
        private string _strStepKey;
        /// <summary>
        /// Selects how GetStep resolves the target. Unknown means the literal StepKey is used
        /// instead of a position relative to the current step.
        /// </summary>
        private FixedSteps _fixedStep;

        #endregion

        #region Constructor

        public GoToStepData()
        {
        }

        public GoToStepData(string key, FixedSteps fixedStep)
        {
            this.StepKey = key;
            this.FixedStepKey = fixedStep;
        }

        #endregion

        #region Properties

        public FixedSteps FixedStepKey
        {
            get { return _fixedStep; }
            set { _fixedStep = value; }
        }

        public string StepKey
        {
            get { return _strStepKey; }
            set { _strStepKey = value; }
        }

        #endregion

        #region IXML Overrides

        /// <summary>
        /// Returns false and leaves both properties unchanged when the go-to child element is
        /// absent, so the caller can tell whether anything was read.
        /// </summary>
        public bool XMLNodeSet(XmlNode node, string password, int options)
        {
            bool bSetted = false;

            try
            {
                XmlNode nodeGotoStep = node.node(XmlConstants.strXML_REPORT_JOB_BEGIN_CONDITION_ACTION_GOTO);

                if (nodeGotoStep != null)
                {
                    // A missing key falls back to an empty string, and a missing selector falls
                    // back to the enum member whose underlying value is 0.
                    this.StepKey = nodeGotoStep.nodeValue(XmlConstants.strXML_KEY, "", false);
                    this.FixedStepKey = (FixedSteps)nodeGotoStep.nodeValue(XmlConstants.strXML_CONDITION_FIXEDSTEP, 0);
                    bSetted = true;
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return bSetted;
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Gets the step referenced.
        /// </summary>
        public JobStep GetStep(Job job, string currentStepKey)
        {
            JobStep jobStep = null;
            try
            {
                // Exit, and any selector without a case here, returns null.
                switch (this.FixedStepKey)
                {
                    case FixedSteps.Unknown:
                        // A key that is not in the job gives null rather than an exception, so a
                        // stale key simply ends in no step.
                        if (job.Steps.ContainsKey(this.StepKey))
                        {
                            jobStep = job.Steps[this.StepKey];
                        }
                        break;
                    case FixedSteps.Current:
                        if (job.Steps.ContainsKey(currentStepKey))
                        {
                            jobStep = job.Steps[currentStepKey];
                        }
                        break;
                    case FixedSteps.Next:
                        // The relative selectors pass the caller's current key to the step
                        // collection, so what comes back at either end of the list depends on
                        // those methods.
                        jobStep = job.Steps.GetNextStep(currentStepKey, false);
                        break;
                    case FixedSteps.Previous:
                        jobStep = job.Steps.GetPreviousStep(currentStepKey, false);
                        break;
                    case FixedSteps.First:
                        jobStep = job.Steps.GetFirstStep(currentStepKey, false);
                        break;
                    case FixedSteps.Last:
                        jobStep = job.Steps.GetLastStep(currentStepKey, false);
                        break;
                    case FixedSteps.Exit:
                        jobStep = null;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return jobStep;
        }

        #endregion
    }
}
