/*
 * Stores a starting container and three flags given at construction and hands each back unchanged
 * through a getter; nothing here reads or walks containers itself.
 */
using System.Collections.Generic;

namespace urDrive.Components
{
    /// <summary>
    /// Basic List View Population Strategy
    /// </summary>
    public class ListViewPopulationStrategy : IListViewPopulationStrategy
    {
        /// <summary>
        /// Typed as object, so any value, null included, is stored without checks.
        /// </summary>
        protected object _startingContainer;
        protected bool _bIncludeChildContainers;
        protected bool _bIncludeChildObjects;
        protected bool _bTraverseIntoChildContainers;

        /// <summary>
        /// No validation is done, and the flags are independent, so any combination is kept as
        /// given.
        /// </summary>
        public ListViewPopulationStrategy(object startingContainer, bool bIncludeChildContainers, bool bIncludeChildObjects, bool bTraverseIntoChildContainers)
        {
            _startingContainer = startingContainer;
            _bIncludeChildContainers = bIncludeChildContainers;
            _bIncludeChildObjects = bIncludeChildObjects;
            _bTraverseIntoChildContainers = bTraverseIntoChildContainers;
        }

        /// <summary>
        /// The fields are protected, so subclasses can change what these getters return.
        /// </summary>
        public object GetStartingContainer() { return _startingContainer; }
        public bool IncludeChildContainers() { return _bIncludeChildContainers; }
        public bool IncludeChildObjects() { return _bIncludeChildObjects; }
        public bool TraverseIntoChildContainers() { return _bTraverseIntoChildContainers; }
    }
}
