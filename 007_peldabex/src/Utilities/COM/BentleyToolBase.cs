/*
 * Hosts a WinForms user control inside MicroStation and runs an element-picking tool through the
 * COM locate and primitive command events, passing each stage to caller-supplied callbacks.
 * StartCommand begins a locate and attaches the form. SetLocate and SetPrimitive switch between
 * the two command kinds, and a flag makes the next Cleanup after each switch return early so the
 * tool stays open. During locate, every candidate MicroStation offers is rejected and collected.
 * When the pass fails, StateProcessor lets the caller step through the collected candidates with
 * resets and accept one on the next locate activity. Cleanup detaches the form, marks the tool
 * cleaned up and returns MicroStation to its default command.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.MstnPlatformNET.WinForms;
using Bentley.ResourceManagement;
using Point3d = Bentley.Interop.MicroStationDGN.Point3d;
using View = Bentley.Interop.MicroStationDGN.View;

namespace peldabex.Utilities.COM
{
    internal class BentleyToolBase : Adapter, ILocateCommandEvents, IPrimitiveCommandEvents
    {
        #region toolSetup

        public string CommandName { get; }

        #endregion

        #region Properties

        public UserControl UserControl { get; }
        /// <summary>
        /// Set by Cleanup; once true, StartCommand returns at once, so a cleaned-up tool cannot be
        /// restarted.
        /// </summary>
        public bool IsCleanedUp { get; set; }


        /// <summary>
        /// Called on every dynamics update with the cursor point, view and drawing mode, once set
        /// through SetDynamics.
        /// </summary>
        public delegate void DynamicsFunction(Point3d point, View view, MsdDrawingMode drawMode);

        public void SetDynamics(DynamicsFunction dynamicsFunction)
        {
            _dynamicsFunction = dynamicsFunction;
        }

        public delegate void StartFunction();

        public void SetStart(StartFunction startFunction)
        {
            _startFunction = startFunction;
        }

        #endregion

        #region Public

        /// <summary>
        /// Only the first call on a fresh tool starts locate, because SetLocate clears
        /// _setCommandName; later calls only attach the form again. Each AttachmentType value
        /// selects one attach routine, and None returns before any form is attached.
        /// </summary>
        public void StartCommand(AttachmentType type = AttachmentType.Settings, bool useMicroStationPositioning = true, string name = "")
        {
            // return if command has been already cleaned up by CleanUp function
            if (IsCleanedUp) return;

            // primitive commands must not be started directly --> start primitive from locate events!!
            if (_setCommandName)
            {
                SetLocate();
            }

            // no form to attach form to ... nowhere to go :-)
            if (type == AttachmentType.None) return;

            // attach as top level form;
            if (type == AttachmentType.TopLevel)
            {
                AttachAsTopLevelForm(_hostAddIn, useMicroStationPositioning, name);
            }

            // attach below tool settings window; note this type can only be used within a MicroStation tool
            if (type == AttachmentType.Settings)
            {
                AttachToToolSettings(_hostAddIn);
            }

            // attach as GUI dockable
            if (type == AttachmentType.GuiDockable)
            {
                AttachAsGuiDockable(_hostAddIn, name);
            }

            // attach as popup window
            if (type == AttachmentType.PopupWindow)
            {
                AttachToPopupWindow(_hostAddIn);
            }
        }
        /// <summary>
        /// The first SetLocate or SetPrimitive call only clears _initialLocatePrimitive. Every
        /// later call sets _ignoreCleanup, so the Cleanup that follows a switch between locate and
        /// primitive returns early instead of closing the tool.
        /// </summary>
        public void SetLocate(bool enableDynamics = false)
        {
            if (_initialLocatePrimitive) _initialLocatePrimitive = false;
            else _ignoreCleanup = true;

            // Dynamics are stopped first and restarted only when enableDynamics is true, so
            // switching back from a primitive does not keep drawing its dynamics.
            _commandState.StopDynamics();
            _commandState.SetLocateCursor();
            _commandState.StartLocate(this);
            _commandState.EnableAccuSnap();

            if (enableDynamics) _commandState.StartDynamics();

            // The command name is pushed to MicroStation only on the first start; _setCommandName
            // then stays false for the tool's lifetime.
            if (_setCommandName)
            {
                _commandState.CommandName = CommandName;
            }
            _setCommandName = false;
            // Resets the selection state machine, so the next failed locate pass builds a fresh
            // candidate list.
            _myState = ProcessState.Initialize;
        }

        /// <summary>
        /// Uses the same first-call and _ignoreCleanup handling as SetLocate. Dynamics are always
        /// started here, and wantKeyIns is passed to StartPrimitive unchanged.
        /// </summary>
        public void SetPrimitive(bool wantKeyIns = false)
        {
            if (_initialLocatePrimitive) _initialLocatePrimitive = false;
            else _ignoreCleanup = true;

            _commandState.StartPrimitive(this, wantKeyIns);
            _commandState.EnableAccuSnap();
            _commandState.StartDynamics();

            if (_setCommandName)
            {
                _commandState.CommandName = CommandName;
            }
            _setCommandName = false;
        }

        #endregion

        #region Private
        private readonly CommandState _commandState = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.CommandState;
        private bool _initialLocatePrimitive = true;
        private bool _setCommandName = true;

        /// <summary>
        /// _tmpSelectedElements gathers every candidate LocateFilter receives during one locate
        /// pass and is emptied after each LocateFailed. _mySelectedElements is the snapshot the
        /// user steps through while in ChooseElement.
        /// </summary>
        private readonly List<Element> _tmpSelectedElements = new List<Element>();
        private readonly List<Element> _mySelectedElements = new List<Element>();

        #endregion

        #region Constructor

        /// <summary>
        /// Without a user control the form stays empty. With one, the control fills the client area
        /// and its size becomes the form's minimum size.
        /// </summary>
        internal BentleyToolBase(AddIn hostAddIn, string titleText, string commandName, UserControl userControl = null)
        {
            _hostAddIn = hostAddIn;

            AutoScaleDimensions = new SizeF(5F, 13F);
            AutoScaleMode = AutoScaleMode.Font;

            if (userControl == null)
            {
                Debug.WriteLine(
                    "BentleyToolBase: No user control given - this user control will not be drawn in MicroStation.");
            }
            else
            {
                UserControl = userControl;
                Controls.Add(userControl);
                ClientSize = userControl.Size;
                userControl.Dock = DockStyle.Fill;
                MinimumSize = new Size(userControl.Width, userControl.Height);
            }

            // Titles at or above Constants.AddInTitleMaxLength are cut to exactly that many
            // characters. A title of exactly the limit passes through Substring unchanged.
            if (titleText.Length >= Constants.AddInTitleMaxLength)
            {
                titleText = titleText.Substring(0, (int)Constants.AddInTitleMaxLength);
            }

            Text = titleText;

            CommandName = commandName;
            
            // dummy size; will be overwritten by actual size as soon as fields get initialized
            Size = new Size(100, 0);

            // compute width by required title text size
            var textWidth =
                TextRenderer.MeasureText(Text, SystemFonts.CaptionFont).Width
                + 190;

            // The width follows the measured caption. For example, a caption 300 pixels wide gives
            // a textWidth of 490, which is larger than the dummy width of 100.
            if (textWidth > Width) Width = textWidth;

        }

        #endregion

        #region ILocateCommandEvent members

        /// <summary>
        /// LocateFilter rejects every element, so acceptance is reported through
        /// ActionLocateAccepted from StateProcessor rather than here.
        /// </summary>
        public void Accept(Element Element, ref Point3d Point, View View)
        {
            // not needed
        }
        public delegate void ToolElementsSelectedAction<in T1, in T2>(T1 selectedElements, T2 point);

        /// <summary>
        /// ActionElementsSelected receives all candidates of a pass. ActionLocateFilter shows one
        /// candidate and can ask for the next through its out flag, and ActionLocateAccepted
        /// reports the chosen one. ActionLocateFailed fires when no candidate is left, and
        /// ActionLocateReset replaces the default reset, which otherwise ends the tool.
        /// </summary>
        public ToolElementsSelectedAction<List<Element>, Point3d> ActionElementsSelected;
        public ToolLocateFilterAction<List<Element>, Element, int, Point3d, bool> ActionLocateFilter;
        public Action ActionLocateFailed;
        public ToolLocateAction<List<Element>, Element, int, Point3d> ActionLocateAccepted;
        public Action ActionLocateReset;


        /// <summary>
        /// Primitive-mode callbacks. Data points go to ActionDataPoint, and if ActionPrimitiveReset
        /// is unset, a reset ends the tool through Cleanup.
        /// </summary>
        public ToolDataPointAction<Point3d, View> ActionDataPoint;
        public Action ActionPrimitiveReset;

        public Action<string> ActionKeyIn;
        public Action ActionCleanUp;
        public delegate void ToolLocateAction<in T1, in T2, in T3, in T4>(T1 elements, T2 selectedElement,
            T3 selectedIndex, T4 point);

        /// <summary>
        /// The out flag lets the filter callback skip the candidate it was shown; true makes
        /// MyLocateFilter treat it as a reset and move to the next candidate.
        /// </summary>
        public delegate void ToolLocateFilterAction<in T1, in T2, in T3, in T4, T5>(T1 elements, T2 selectedElement,
            T3 selectedIndex, T4 point, out T5 selectNextElement);

        public delegate void ToolDataPointAction<in T1, in T2>(T1 point, T2 view);

        private enum LocateState
        {
            LocateFilter,
            LocateFailed,
            LocateReset,
            LocateAccepted,
        }


        /// <summary>
        /// Because LocateFilter rejects everything, this call marks the end of a locate pass.
        /// ActionElementsSelected sees the full candidate list before StateProcessor copies it, and
        /// clearing the list afterwards starts the next pass empty.
        /// </summary>
        public void LocateFailed()
        {
            ActionElementsSelected?.Invoke(_tmpSelectedElements, _locateFilterPoint);

            StateProcessor(LocateState.LocateFailed);
            _tmpSelectedElements.Clear();
        }

        /// <summary>
        /// Every element is rejected, so locating goes on until LocateFailed ends the pass. The
        /// last point seen is kept for the callbacks.
        /// </summary>
        public void LocateFilter(Element Element, ref Point3d Point, ref bool Accepted)
        {
            Accepted = false; // wait for one more call of locate filter :-)
            _locateFilterPoint = Point;
            _tmpSelectedElements.Add(Element);
            StateProcessor(LocateState.LocateFilter);
        }

        public void LocateReset()
        {
            StateProcessor(LocateState.LocateReset);
        }

        /// <summary>
        /// Initialize collects a pass, ChooseElement steps through its candidates, and
        /// IgnoreFilterCycle skips the rest of the pass in which an element was accepted.
        /// </summary>
        private enum ProcessState
        {
            IgnoreFilterCycle = -1,
            Initialize,
            ChooseElement
        }
        private ProcessState _myState;

        private void StateProcessor(LocateState bentleyState)
        {
            switch (_myState)
            {
                case ProcessState.Initialize:
                    #region Initialize

                    // A failed pass with candidates shows the first one and waits in
                    // ChooseElement. With no candidates, ActionLocateFailed fires and the state
                    // stays Initialize. LocateFilter events only gather elements here.
                    if (bentleyState == LocateState.LocateFailed)
                    {
                        _mySelectedElements.Clear();
                        _mySelectedElements.AddRange(_tmpSelectedElements); // we'll need that list later
                        _selectedIndex = 0;
                        if (_mySelectedElements.Count > 0) // if no elements are found, do not proceed
                        {
                            _myState = ProcessState.ChooseElement;
                            MyLocateFilter(_mySelectedElements, _mySelectedElements[_selectedIndex], _selectedIndex, _locateFilterPoint);
                        }
                        else
                        {
                            MyLocateFailed();
                        }
                    }

                    // A reset before any candidate is shown goes to ActionLocateReset, or ends the
                    // tool if that callback is unset.
                    if (bentleyState == LocateState.LocateReset)
                    {
                        MyLocateReset();
                    }

                    #endregion
                    break;
                case ProcessState.ChooseElement:
                    #region ChooseElement

                    // While a candidate is shown, the next locate activity accepts it, whether
                    // that is a new filter call or a failed pass. After a filter call the rest of
                    // that pass must be skipped, hence IgnoreFilterCycle; after a failed pass the
                    // pass is already over, so Initialize follows.
                    if (bentleyState == LocateState.LocateFilter || bentleyState == LocateState.LocateFailed)
                    {
                        MyLocateAccepted(_mySelectedElements, _mySelectedElements[_selectedIndex], _selectedIndex, _locateFilterPoint);
                        _selectedIndex = 0;
                        _mySelectedElements.Clear();

                        if (bentleyState == LocateState.LocateFilter)
                        {
                            _myState = ProcessState.IgnoreFilterCycle;
                        }
                        else
                        {
                            _myState = ProcessState.Initialize;
                        }
                    }

                    if (bentleyState == LocateState.LocateReset)
                    {
                        // A reset steps to the next candidate. For example, with 3 candidates at
                        // index 2, a reset makes the index 3, which equals the count, so
                        // ActionLocateFailed fires and the state returns to Initialize.
                        _selectedIndex++;
                        if (_selectedIndex < _mySelectedElements.Count)
                        {
                            MyLocateFilter(_mySelectedElements, _mySelectedElements[_selectedIndex], _selectedIndex,
                                _locateFilterPoint);
                        }
                        else
                        {
                            MyLocateFailed();
                            _myState = ProcessState.Initialize;
                        }
                    }

                    #endregion
                    break;
                case ProcessState.IgnoreFilterCycle:
                    #region IgnoreFilterCycle

                    // Only the LocateFailed that ends the pass returns to Initialize. That pass's
                    // candidates are then cleared by LocateFailed instead of being offered.
                    if (bentleyState == LocateState.LocateFailed)
                    {
                        _myState = ProcessState.Initialize;
                    }

                    #endregion
                    break;
            }
        }

        private void MyLocateFilter(List<Element> elements, Element element, int elementIndex, Point3d point)
        {
            var selectNext = false;

            ActionLocateFilter?.Invoke(elements, element, elementIndex, point, out selectNext);

            // A true flag goes back through StateProcessor as a reset, so several skipped
            // candidates advance the index one by one until one is kept or the list runs out.
            if (selectNext)
            {
                StateProcessor(LocateState.LocateReset);
            }
        }

        private void MyLocateFailed()
        {
            ActionLocateFailed?.Invoke();
        }

        private void MyLocateAccepted(List<Element> elements, Element element, int elementIndex, Point3d point)
        {
            ActionLocateAccepted?.Invoke(elements, element, elementIndex, point);
        }

        private void MyLocateReset()
        {
            if (ActionLocateReset != null)
            {
                ActionLocateReset.Invoke();
            }
            else
            {
                Cleanup();
            }
        }

        #endregion

        /// <summary>
        /// Runs the caller's start function first; any locate criteria it sets are then replaced by
        /// the ones created here.
        /// </summary>
        public void Start()
        {
            _startFunction?.Invoke();

            var locateCriteria = _commandState.CreateLocateCriteria(false);

            _commandState.SetLocateCriteria(locateCriteria);
        }

        private Point3d _dynamicsPoint = new Point3d();

        /// <summary>
        /// Forwards each dynamics call to the function set by SetDynamics; with none set, nothing
        /// is drawn.
        /// </summary>
        public void Dynamics(ref Point3d Point, View View, MsdDrawingMode DrawMode)
        {
            _dynamicsPoint = Point;
            _dynamicsFunction?.Invoke(Point, View, DrawMode);
        }

        public void Keyin(string Keyin)
        {
            ActionKeyIn?.Invoke(Keyin);
        }

        public void DataPoint(ref Point3d Point, View View)
        {
            // Passes the point given by this call.
            ActionDataPoint?.Invoke(Point, View);
        }

        public void Reset()
        {
            if (ActionPrimitiveReset != null)
            {
                ActionPrimitiveReset.Invoke();
            }
            else
            {
                Cleanup();
            }
        }

        /// <summary>
        /// The first Cleanup after a locate or primitive switch only clears _ignoreCleanup. A full
        /// cleanup sets the flag again, so one further Cleanup call returns early instead of
        /// detaching twice or restarting the default command. IsCleanedUp stops StartCommand from
        /// reviving the tool.
        /// </summary>
        public void Cleanup()
        {
            if (_ignoreCleanup)
            {
                _ignoreCleanup = false;
                return;
            }

            DetachFromMicroStation(); // tell our container base that we want to be closed
            _ignoreCleanup = true;
            IsCleanedUp = true;

            _commandState.StartDefaultCommand();

            // ActionCleanUp runs last, after the form is detached and the default command has
            // started.
            ActionCleanUp?.Invoke();
        }

        #region Private

        private DynamicsFunction _dynamicsFunction;
        private StartFunction _startFunction;
        private bool _ignoreCleanup;
        private readonly AddIn _hostAddIn;

        #endregion

        #region Fields

        private Point3d _locateFilterPoint;
        private int _selectedIndex;

        #endregion
    }
}
