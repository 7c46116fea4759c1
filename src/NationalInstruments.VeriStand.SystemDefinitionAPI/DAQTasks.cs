using System.Collections.Generic;
using NationalInstruments.VeriStand.SystemStorage;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a container object that holds DAQTasks. An object of this type is normally created automatically by the DAQMxTaskCollectionSectionType.
    /// </summary>
    public class DAQTasks : Section
    {
        internal DAQTasks(string name)
        {
            // Type GUID of the task container. The node constructor below accepts only this GUID.
            this.myNode = new SectionType(name, "1D6B8779-A957-42D1-B074-82153DB7FF44");
            this.Initialize();
        }

        internal DAQTasks(BaseNodeType node)
        {
            if (node.TypeGUID == "1D6B8779-A957-42D1-B074-82153DB7FF44")
            {
                this.myNode = (SectionType)node;
            }
            else
            {
                throw new System.ArgumentException(Properties.Resources.ObjectTypeMismatch, "node");
            }
        }

        internal DAQTasks()
        {
            this.myNode = null;
        }

        /// <summary>
        /// Returns the list of DAQTasks.
        /// </summary>
        public DAQTask[] GetTaskList()
        {
            // Lists direct children only. The internal overload with deep set to true also walks
            // descendants.
            return GetTaskList(false);
        }

        /// <summary>
        /// Adds a DAQTask.
        /// </summary>
        /// <param name="task">The DAQTask to add to the collection.</param>
        /// <returns>
        /// True for success, False for an error.
        /// </returns>
        /// <exception cref="VeriStandException">If the underlying SectionType could not be added to the DAQTasks SectionType.</exception>
        [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddTask(DAQTask task)
        {
            Error error;
            // The error detail is discarded, and only the bool is returned.
            return this.AddTask(task, out error);
        }

        /// <summary>
        /// Adds a DAQTask.
        /// </summary>
        /// <param name="task">The DAQTask to add to the collection.</param>
        /// <param name="error">Error information for the current method.</param>
        /// <returns>
        /// True for success, False for an error.
        /// </returns>
        /// <exception cref="VeriStandException">If the underlying SectionType could not be added to the DAQTasks SectionType.</exception>
        public bool AddTask(DAQTask task, out Error error)
        {
            // A null task is reported through error instead of being thrown.
            if (task == null)
            {
                error = new Error(ErrorCode.InvalidArgument, "DAQTask cannot be null.");
                return false;
            }

            SectionType[] SectionTypeArray = new SectionType[1] { (SectionType)task.myNode };
            
            try
            {
                // error stays NoError unless the add throws a VeriStandException. A false return
                // without an exception still leaves NoError.
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleSectionType(ref SectionTypeArray, DuplicateOp.DI_DUPLICATE_OP_ERROR);
            }
            catch (VeriStandException exception)
            {
                error = new Error(exception);
                return false;
            }
        }

        /// <summary>
        /// Reorders the list of tasks.
        /// </summary>
        /// <param name="tasks">An array of tasks in the new order in which the list is to be sorted.</param>
        /// <returns>
        /// True for success, False for an error.
        /// </returns>
        /// <remarks>
        /// If the length of the input array is less than the length of the actual list of tasks, only some of the tasks are sorted.
        /// The rest of the tasks are left unchanged.
        /// </remarks>
        /// <exception cref="VeriStandException">If there is an error while reordering the task list.</exception>
        [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool ReorderTaskList(DAQTask[] tasks)
        {
            Error error;
            this.ReorderTaskList(tasks, out error);
            // Success is judged from error alone, and the bool from the reorder is not used.
            return !error.IsError;
        }

        /// <summary>
        /// Reorders the list of tasks.
        /// </summary>
        /// <param name="tasks">An array of tasks in the new order in which the list is to be sorted.</param>
        /// <param name="error">Error information for the current method.</param>
        /// <returns>
        /// True for success, False for an error.
        /// </returns>
        /// <remarks>
        /// If the length of the input array is less than the length of the actual list of tasks, only some of the tasks are sorted.
        /// The rest of the tasks are left unchanged.
        /// </remarks>
        /// <exception cref="VeriStandException">If there is an error while reordering the task list.</exception>
        public bool ReorderTaskList(DAQTask[] tasks, out Error error)
        {
            List<BaseNodeType> nodes = new List<BaseNodeType>();
            // A null array or a null element throws here, outside the try, so it is not turned
            // into an Error. The nodes are passed on in the order given.
            foreach (DAQTask t in tasks)
            {
                nodes.Add(t.BaseNodeType);
            }
            try
            {
                error = Error.NoError;
                return ((SectionType)myNode).ReorderSectionTypeChildNodes(nodes.ToArray());
            }
            catch(VeriStandException e)
            {
                error = new Error(e);
                return false;
            }            
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Depth-first walk, limited to direct children when deep is false. Only the AI task GUID
        /// is recognised, so nodes of any other task type are left out.
        /// </summary>
        internal DAQTask[] GetTaskList(bool deep)
        {
            string[] guidList = { "6AFAD3D5-0196-4929-A0EF-9EF347CB6B92" };
            List<DAQTask> tasks = new List<DAQTask>();
            SectionType currentChild;

            foreach (BaseNodeType child in this.myNode.GetNodeChildren(deep, TraversalMode.DepthFirst))
            {
                if (guidList.Contains<string>(child.TypeGUID))
                {
                    currentChild = (SectionType)child;
                    if (currentChild.TypeGUID == "6AFAD3D5-0196-4929-A0EF-9EF347CB6B92")
                    {
                        tasks.Add(new DAQTaskAI(currentChild));
                    }
                }
            }
            // Empty array when no AI tasks are found.
            return tasks.ToArray<DAQTask>();
        }
    }
    
}
