/*
 * Keeps a list of elements and shows them as transient display in all views through a single
 * TransientElementContainer. Each add that reaches the container step resets the container, builds
 * a new one from the whole list and redraws. Removals clear everything and re-add the remaining
 * elements with the options of the latest add, marking the rebuild so the green highlight is not
 * applied twice. Finalization clears the display.
 */
using System.Collections.Generic;
using Bentley.Interop.MicroStationDGN;

namespace peldabex.Utilities.COM
{
    internal class TransientElements
    {
        /// <summary>
        /// Add one element after another and do not foreget to call the redraw at the end...!
        /// </summary>
        public void AddElement(Element element, bool showInGreenEditMode = false,
            MsdTransientFlags transientFlags = MsdTransientFlags.DynamicUpdate)
        {
            // Options are stored even for a null or duplicate element, and the removal methods
            // reuse them when rebuilding.
            _showInGreenEditMode = showInGreenEditMode;
            _transientFlags = transientFlags;

            // add the element to the list of transient elements
            if (element == null) return;

            // A duplicate returns without rebuilding or redrawing.
            if (_transientElements.Contains(element) == false)
            {
                // Highlighting changes the caller's element itself. Skipping it during rebuilds
                // stops the line weight from growing on every removal: for example, a weight of 3
                // becomes 5 once, rather than 7 on the next rebuild.
                if (showInGreenEditMode && !_rebuilding)
                {
                    SetEditModeHighlightElementProperties(element);
                }
                _transientElements.Add(element);
            }
            else
            {
                return;
            }

            if (_transientElements.Count == 0) return; // no elements

            //If view  close and than the container model is lust
            if (_transientElementContainer != null)
            {
                _transientElementContainer.Reset();
            }


            try
            {
                // The container is created from the first element and the rest are appended as
                // copies, so the whole list is redisplayed on each add. Green mode uses Temporary
                // drawing; otherwise Hilite is used.
                _transientElementContainer = Active.Application.CreateTransientElementContainer1(
                    _transientElements[0], transientFlags, MsdViewMask.All,
                    showInGreenEditMode ? MsdDrawingMode.Temporary : MsdDrawingMode.Hilite);
            }
            catch
            {
                // If creation fails, the views are still redrawn and the element stays in the
                // list.
                Active.Application.RedrawAllViews(MsdDrawingMode.Normal);
                return;
            }

            for (var i = 1; i < _transientElements.Count; i++)
            {
                try
                {
                    // An element that fails to append stays in the list but is not displayed.
                    _transientElementContainer.AppendCopyOfElement1(_transientElements[i], true);
                }
                catch
                {
                    // ignore
                }
            }

            Active.Application.RedrawAllViews(MsdDrawingMode.Normal);
        }

        private void SetEditModeHighlightElementProperties(Element element)
        {
            if (element.IsLineElement())
            {
                // A line weight of -1 is replaced by the level's element line weight plus 2; any
                // other weight is raised by 2, so 1 becomes 3.
                element.LineWeight = element.LineWeight == -1 ? element.Level.ElementLineWeight + 2 : element.LineWeight + 2;
            }
            try
            {
                element.Color = Active.ModelReference.InternalColorFromString("0,255,0"); // neon green
            }
            catch
            {

            }
        }

        /// <summary>
        /// Add an array og elements and do not foreget to call the redraw afterwards.
        /// </summary>
        public void AddElements(Element[] elements, bool showInGreenEditMode = false,
            MsdTransientFlags transientFlags = MsdTransientFlags.DynamicUpdate)
        {
            if (elements == null) return;
            foreach (var element in elements)
            {
                AddElement(element, showInGreenEditMode, transientFlags);
            }
        }

        public void AddElements(List<Element> elements, bool showInGreenEditMode = false,
            MsdTransientFlags transientFlags = MsdTransientFlags.DynamicUpdate)
        {
            if (elements == null) return;
            foreach (var element in elements)
            {
                AddElement(element, showInGreenEditMode, transientFlags);
            }
        }


        /// <summary>
        /// Keeps only elements of other types and rebuilds from them; _rebuilding is reset in
        /// finally even if an add throws.
        /// </summary>
        public void ClearElements(MsdElementType type)
        {
            var currElements = new List<Element>();
            foreach (var element in _transientElements)
            {
                if (element.Type != type)
                    currElements.Add(element);
            }

            ClearElements();
            _rebuilding = true;
            try
            {
                AddElements(currElements, this._showInGreenEditMode, this._transientFlags);
            }
            finally
            {
                _rebuilding = false;
            }
        }

        public void ClearElement(Element element2delete)
        {
            if (element2delete == null) return;
            var currElements = new List<Element>();
            foreach (var element in _transientElements)
            {
                // Elements are compared by reference, so a distinct Element object for the same
                // element is kept.
                if (element != element2delete)
                    currElements.Add(element);
            }
            ClearElements();
            _rebuilding = true;
            try
            {
                AddElements(currElements, this._showInGreenEditMode, this._transientFlags);
            }
            finally
            {
                _rebuilding = false;
            }
        }

        /// <summary>
        /// Empties the list and the container and redraws, leaving the stored options for the next
        /// rebuild.
        /// </summary>
        public void ClearElements()
        {
            _transientElements = new List<Element>();
            if (_transientElementContainer != null)
            {
                _transientElementContainer.Reset();
            }
            _transientElementContainer = null;
            Active.Application.RedrawAllViews(MsdDrawingMode.Normal);
        }

        ~TransientElements()
        {
            ClearElements();
        }

        #region Fields

        private List<Element> _transientElements = new List<Element>();
        private TransientElementContainer _transientElementContainer;

        private MsdTransientFlags _transientFlags = MsdTransientFlags.DynamicUpdate;
        private bool _showInGreenEditMode;
        private bool _rebuilding;

        #endregion
    }
}
