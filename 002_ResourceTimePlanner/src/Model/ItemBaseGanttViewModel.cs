/*
 * Holds one Gantt bar's schedule, effort, cost and display data and reports each change through
 * PropertyChanged, so bound views and the change-tracking flag stay in step. Start and Finish
 * setters check the Min/Max bounds before storing, and they also look at the Successors
 * collection: a move that would overlap a successor is refused, pushes the successor later, or
 * rolls this item's start back to the start recorded before its last accepted change. Any
 * notification raised while EnableChangeTracking is true sets WasChanged, and Start also records
 * how far it has moved since tracking was last enabled. Notes load lazily, and the cost, resource
 * and note hooks at the end do nothing here and return false.
 */
namespace ResourceTimePlanner.Model
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using Telerik.Windows.Controls.ScheduleView;
    using DlhSoft.Windows.Controls;
    using Telerik.Windows.Controls;
    using DlhSoft.Windows.Data;
    using ResourceTimePlanner.Model.Notes;
    using Utils;

    /// <summary>
    /// Derives from DependencyObject as well as INotifyPropertyChanged because IsReadOnly keeps its
    /// value through the chart's IsBarReadOnly accessors on this instance rather than in a field.
    /// </summary>
    public class ItemBaseGanttViewModel : DependencyObject, INotifyPropertyChanged {

        #region Start

        protected string m_strContent;
        protected bool m_bContentReadOnly = false;

        protected int m_iIndentation;

        protected bool m_bIsExpanded;

        protected DateTime m_daStart;
        /// <summary>
        /// Start as it was before the latest accepted Start change, or null if Start has never been
        /// set. Finish and Start both use it to roll this item back when a change breaks a bound or
        /// a successor link.
        /// </summary>
        protected DateTime? m_daStartBeforeMod;
        protected bool m_bStartReadOnly = false;
        /// <summary>
        /// Reference point for StartModification. EnableChangeTracking clears it to null, and the
        /// next accepted Start change fills it.
        /// </summary>
        protected DateTime? StartOnEnableTracking;

        protected TimeSpan m_tsEffort;
        /// <summary>
        /// Lower limit for Effort while CanShrinkEffort is false. Its value is set by code outside
        /// this class.
        /// </summary>
        protected TimeSpan m_tsEffortOrg;
        private bool m_bCanShrinkEffort = false;
        protected bool m_bEffortReadOnly = false;

        protected TimeSpan m_daDuration;
        protected bool m_bDurationReadOnly = false;

        protected DateTime m_daFinish;
        protected bool m_bFinishReadOnly = false;

        protected DateTime? m_daMaxFinish;
        protected bool m_bMaxFinishReadOnly = false;

        protected DateTime? m_daMinFinish;
        protected bool m_bMinFinishReadOnly = false;

        protected DateTime? m_daMinStart;
        protected bool m_bMinSartReadOnly = false;

        protected DateTime? m_daMaxStart;
        protected bool m_bMaxStartReadOnly = false;

        protected bool m_bIsMilestone;
        protected bool m_bIsMilestoneReadOnly = false;

        protected TimeSpan m_tsCompletedEffort;
        protected bool m_bCompletedEffortReadOnly = false;

        protected TimeSpan m_tsCompletedEffortCalc;
        protected bool m_bCompletedEffortCalcReadOnly = false;

        protected double m_dCompletion;
        protected bool m_bCompletionReadOnly = false;

        protected bool m_bIsCompleted;

        protected string m_strAssignmentsString;
        protected string m_strIndexString;

        private ObservableCollection<PredecessorItem> m_olidPreds = new ObservableCollection<PredecessorItem>();
        protected string m_strPredecessorsString;

        private ObservableCollection<ItemBaseGanttViewModel> m_clSuccessors = new ObservableCollection<ItemBaseGanttViewModel>();

        private Schedule m_Schedule;

        private ObservableCollection<AssignmentItem> m_oliaAssignments = new ObservableCollection<AssignmentItem>();

        protected Object m_objTag;

        protected bool m_bCanHaveSubtasks;

        protected bool m_bCanHaveNotes;
        protected bool m_bHasNotes = false;

        protected bool m_bCanFinalize;

        private bool m_bAlwaysAllowHide = false;

        protected bool m_bCanDelete;

        protected enDisplayStates m_enDisplayState;

        protected bool m_bCanChangeState = true;

        protected string m_strDescription;

        protected string m_strNumber;

        protected string m_strProjectNumber;
        protected string m_strProjectName;
        protected string m_strProjectNote;
        protected string m_strProjectCustomer;

        protected string m_strMachineResourceString;
        protected string m_strArticleResourceString;

        protected bool m_bHasDocuments;

        protected bool m_bCalcCosts;

        private double m_bHumanCosts;
        protected double m_fMachineCosts;
        protected double m_dArticleCosts;

        /// <summary>
        /// Null means the notes are not loaded yet. The Notes getter calls LoadNotes when it finds
        /// null, and ResetNotes puts it back to null to force a reload.
        /// </summary>
        protected ObservableCollection<NoteViewModelBase> m_clNotes = null;

        /// <summary>
        /// While true, every notification raised through OnPropertyChanged sets WasChanged.
        /// </summary>
        protected bool m_bChangeTracking = false;
        

        #endregion
                
        public ItemBaseGanttViewModel()
        {
        }

        /// <summary>
        /// Copies values through the property setters, so every setter's guards run against the new
        /// object's state at that point. A new object has no PropertyChanged subscribers, so none
        /// of these assignments raises an event or sets WasChanged.
        /// </summary>
        public ItemBaseGanttViewModel(ItemBaseGanttViewModel bvm)
        {
            this.Content = bvm.Content;
            this.ContentReadOnly = bvm.ContentReadOnly;

            this.Indentation = bvm.Indentation;

            this.IsExpanded = bvm.IsExpanded;

            // Start is copied before MinStart, MaxStart, MaxFinish and MinFinish, so its bound
            // checks still see null bounds here. Successors is never copied, so the successor loop
            // in the Start setter has nothing to check.
            this.Start = bvm.Start;
            this.StartReadOnly = bvm.StartReadOnly;
            
            this.StartChanged = bvm.StartChanged;
            this.StartModification = bvm.StartModification;
            
            this.StartOnEnableTracking = bvm.StartOnEnableTracking;

            this.Effort = bvm.Effort;
            this.EffortReadOnly = bvm.EffortReadOnly;

            this.Duration = bvm.Duration;
            this.DurationReadOnly = bvm.DurationReadOnly;

            this.MaxFinish = bvm.MaxFinish;
            this.MaxFinishReadOnly = bvm.MaxFinishReadOnly;

            // Finish is copied after MaxFinish, so a source Finish later than the copied MaxFinish
            // is refused and this copy keeps its default Finish.
            this.Finish = bvm.Finish;
            this.FinishReadOnly = bvm.FinishReadOnly;

            this.Completion = bvm.Completion;

            this.CompletedEffort = bvm.CompletedEffort;
            this.CompletedEffortReadOnly = bvm.CompletedEffortReadOnly;

            this.CompletedEffortCalc = bvm.CompletedEffortCalc;
            this.CompletedEffortCalcReadOnly = bvm.CompletedEffortCalcReadOnly;
            this.IsCompleted = bvm.IsCompleted;

            this.IsMilestone = bvm.IsMilestone;
            
            this.MinFinish = bvm.MinFinish;
            this.MinFinishReadOnly = bvm.MinFinishReadOnly;

            this.MinStart = bvm.MinStart;
            this.MinStartReadOnly = bvm.MinStartReadOnly;

            this.MaxStart = bvm.MaxStart;
            
            this.AssignmentsString = bvm.AssignmentsString;

            this.IndexString = bvm.IndexString;

            this.Cost = bvm.Cost;

            this.Schedule = bvm.Schedule;

            // Setting EnableChangeTracking clears WasChanged, so WasChanged has to be copied after
            // it or the source's flag would be lost.
            this.EnableChangeTracking = bvm.EnableChangeTracking;
            this.WasChanged = bvm.WasChanged;

            return;
        }

        #region Start
        
        public string Content
        {
            get{ return this.m_strContent; }
            set
            {
                // A change while ContentReadOnly is true is dropped without any error or
                // notification. The other read-only flags below work the same way on their own
                // properties.
                if (value == this.m_strContent)
                    return;

                if (this.ContentReadOnly)
                    return;

                this.m_strContent = value;
                this.OnPropertyChanged("Content");

                return;
            }
        }

        public bool ContentReadOnly
        {
            get{ return this.m_bContentReadOnly; }
            set
            {
                if (value == this.m_bContentReadOnly)
                    return;

                this.m_bContentReadOnly = value;
                this.OnPropertyChanged("ContentReadOnly");

                return;
            }
        }

        public int Indentation
        {
            get { return this.m_iIndentation; }
            set
            {
                if (value == this.m_iIndentation)
                    return;

                this.m_iIndentation = value;
                this.OnPropertyChanged("Indentation");

                return;
            }
        }

        public bool IsExpanded
        {
            get { return this.m_bIsExpanded; }
            set
            {
                if (value == this.m_bIsExpanded)
                    return;

                this.m_bIsExpanded = value;
                this.OnPropertyChanged("IsExpanded");

                return;
            }
        }

        /// <summary>
        /// Accepts a new start only if it passes every check in turn. A refused value is dropped
        /// with no notification.
        /// </summary>
        public DateTime Start
        {
            get { return this.m_daStart; }
            set
            {
                if (value == this.m_daStart)
                    return;

                if (this.StartReadOnly)
                    return;

                // Hard bounds on the start itself. Example: with MinStart 08:00 and MaxStart
                // 17:00, a value of 07:30 or 17:30 is ignored.
                if (this.MinStart != null)
                    if (value < (DateTime)MinStart)
                        return;

                if (MaxStart != null)
                    if (value > (DateTime)MaxStart)
                        return;

                // These two checks test the current Finish, not a finish derived from the new
                // start.
                if (MaxFinish != null)
                    if (Finish > (DateTime)MaxFinish)
                        return;

                if (MinFinish != null)
                    if (Finish < (DateTime)MinFinish)
                        return;

                // Latest allowed start is MaxFinish minus Effort. Example: MaxFinish 18:00 and
                // Effort 3h give 15:00, so a start of 16:00 is refused and 15:00 is accepted.
                if (Effort.TotalSeconds > 0 && MaxFinish != null && MaxFinish != null)
                {
                    DateTime daReduced = ((DateTime)MaxFinish).Subtract(Effort);

                    if (value > daReduced)
                        return;
                }

                // Moving later is refused while this item's current Finish is after any
                // successor's Start. Before returning, if the recorded earlier start is before the
                // current Start, Start is set back to it through this same setter, so all the
                // checks above run again for that value.
                foreach (ItemBaseGanttViewModel bvm in Successors)
                {
                    if (Finish > bvm.Start)
                        if(value > Start)
                        {
                            if (this.m_daStartBeforeMod != null && (DateTime)this.m_daStartBeforeMod < Start)
                                Start = (DateTime)this.m_daStartBeforeMod;

                            return;
                        }
                }

                // The first accepted change after tracking is reset fills the reference with the
                // new value, so that change reports a modification of zero.
                if (StartOnEnableTracking == null)
                    StartOnEnableTracking = value;

                DateTime daTemp = (DateTime)StartOnEnableTracking;

                // The old start is recorded before the field is overwritten, so a later rollback
                // from Finish or Start goes back exactly one step.
                this.m_daStartBeforeMod = this.m_daStart;
                this.m_daStart = value;
                this.OnPropertyChanged("Start");

                StartChanged = true;
                // Example: tracking is enabled, then Start moves 08:00→09:00 (reference becomes
                // 09:00, modification 0), then 09:00→10:30, giving a modification of 1h30.
                StartModification = m_daStart - daTemp;

                return;
            }
        }

        public bool StartReadOnly
        {
            get { return this.m_bStartReadOnly; }
            set
            {
                if (value == this.m_bStartReadOnly)
                    return;

                this.m_bStartReadOnly = value;
                this.OnPropertyChanged("StartReadOnly");

                return;
            }
        }

        public bool StartChanged
        {
            get;
            set;
        }

        public TimeSpan StartModification
        {
            get;
            set;
        }

        /// <summary>
        /// Besides Effort itself, also raises the cost and planning-ratio names so their bound
        /// displays re-read their values.
        /// </summary>
        public TimeSpan Effort
        {
            get { return this.m_tsEffort; }
            set
            {
                if (value == this.m_tsEffort)
                    return;

                if (this.EffortReadOnly)
                    return;

                // Example: if m_tsEffortOrg is 8h and CanShrinkEffort is false, a new effort of 6h
                // is ignored and 10h is accepted.
                if (!m_bCanShrinkEffort && value < m_tsEffortOrg)
                    return;

                this.m_tsEffort = value;
                this.OnPropertyChanged("Effort");
                this.OnPropertyChanged("MachineCosts");
                this.OnPropertyChanged("ArticleCosts");
                this.OnPropertyChanged("CompleteCosts");
                
                this.OnPropertyChanged("PlannedWorkedRatio");
                this.OnPropertyChanged("IsInPlanningScope");

                return;
            }
        }

        /// <summary>
        /// Plain flag with no equality check and no notification, so changing it never sets
        /// WasChanged.
        /// </summary>
        public bool CanShrinkEffort
        {
            get { return this.m_bCanShrinkEffort; }
            set
            {
                this.m_bCanShrinkEffort = value; return;
            }
        }

        public bool EffortReadOnly
        {
            get { return this.m_bEffortReadOnly; }
            set
            {
                if (value == this.m_bEffortReadOnly)
                    return;

                this.m_bEffortReadOnly = value;
                this.OnPropertyChanged("EffortReadOnly");

                return;
            }
        }
        
        public TimeSpan Duration
        {
            get { return this.m_daDuration; }
            set
            {
                if (value == this.m_daDuration)
                    return;

                if (this.DurationReadOnly)
                    return;

                this.m_daDuration = value;
                this.OnPropertyChanged("Duration");

                return;
            }
        }

        public bool DurationReadOnly
        {
            get { return this.m_bDurationReadOnly; }
            set
            {
                if (value == this.m_bDurationReadOnly)
                    return;

                this.m_bDurationReadOnly = value;
                this.OnPropertyChanged("DurationReadOnly");

                return;
            }
        }

        /// <summary>
        /// Checks the new finish against MaxFinish and MinFinish, then against Successors, and
        /// stores it only if none of these steps return early.
        /// </summary>
        public DateTime Finish
        {
            get { return this.m_daFinish; }
            set
            {
                if (value == this.m_daFinish)
                    return;

                if (this.FinishReadOnly)
                    return;

                // A finish past MaxFinish is refused. If the previous start is recorded and passes
                // SystemUtils.IsValidSqlDate, that start is written straight to the field,
                // skipping the Start setter's checks, and "Start" is raised by hand.
                if (this.MaxFinish != null)
                    if (value > (DateTime)MaxFinish)
                    {
                        if (this.m_daStartBeforeMod != null && global::Utils.SystemUtils.IsValidSqlDate((DateTime)this.m_daStartBeforeMod))
                        {
							this.m_daStart = (DateTime)this.m_daStartBeforeMod;
                            this.OnPropertyChanged("Start");
						}

                        return;
					}

                // A finish before MinFinish is refused too. Here the previous start goes back
                // through the Start setter, so it can itself be refused by the start bounds or
                // successor checks.
                if (this.MinFinish != null)
                    if (value < (DateTime)MinFinish)
                    {
						if (m_daStartBeforeMod != null && global::Utils.SystemUtils.IsValidSqlDate((DateTime)this.m_daStartBeforeMod))
						{
							this.Start = (DateTime)this.m_daStartBeforeMod;
						}

						return;
					}

                // Each successor that starts before the new finish is handled in turn. If an
                // earlier start is recorded and the successor has no MaxFinish or finishes before it,
                // the successor is moved to this task's new finish. Otherwise this task's
                // start is set back to the earlier start. Without a recorded earlier start, the
                // whole change is refused.
                foreach (ItemBaseGanttViewModel bvm in this.Successors)
                    if (bvm.Start < value)
                        if (this.m_daStartBeforeMod != null)
                        {
                            // Assigning bvm.Start runs the successor's own Start setter, so its
                            // bounds and its own successors decide whether the move actually
                            // happens.
                            if (bvm.MaxFinish == null || bvm.Finish < (DateTime)bvm.MaxFinish)
                            {
                                // Example: the old finish is 12:00, the new one is 14:00 and the
                                // successor starts at 13:00, so the successor is moved to 14:00.
                                bvm.Start = value;
						    }
                            else
                            {
                                this.m_daStart = (DateTime)this.m_daStartBeforeMod;
                                this.OnPropertyChanged("Start");
						    }
					    }
                        else
                            return;

                // Reached when no bound refused the value and no successor loop returned early,
                // even if a successor's Start was left unchanged.
                this.m_daFinish = value;
                this.OnPropertyChanged("Finish");

                return; 
            }
        }

        public bool FinishReadOnly
        {
            get{ return this.m_bFinishReadOnly; }
            set
            {
                if (value == this.m_bFinishReadOnly)
                    return;

                this.m_bFinishReadOnly = value;
                this.OnPropertyChanged("FinishReadOnly");

                return;
            }
        }

        /// <summary>
        /// Changing a bound does not re-check the current Start or Finish. The new bound only
        /// applies to later assignments. MinFinish, MinStart and MaxStart behave the same way.
        /// </summary>
        public DateTime? MaxFinish
        {
            get { return this.m_daMaxFinish; }
            set
            {
                if (value == this.m_daMaxFinish)
                    return;

                if (this.MaxFinishReadOnly)
                    return;

                this.m_daMaxFinish = value;
                this.OnPropertyChanged("MaxFinish");

                return;
            }
        }

        public bool MaxFinishReadOnly
        {
            get { return this.m_bMaxFinishReadOnly; }
            set
            {
                if (value == this.m_bMaxFinishReadOnly)
                    return;

                this.m_bMaxFinishReadOnly = value;
                this.OnPropertyChanged("MaxFinishReadOnly");

                return;
            }
        }

        public DateTime? MinFinish
        {
            get { return this.m_daMinFinish; }
            set
            {
                if (value == this.m_daMinFinish)
                    return;

                if (this.MinFinishReadOnly)
                    return;

                this.m_daMinFinish = value;
                this.OnPropertyChanged("MinFinish");

                return;
            }
        }

        public bool MinFinishReadOnly
        {
            get { return this.m_bMinFinishReadOnly; }
            set
            {
                if (value == this.m_bMinFinishReadOnly)
                    return;

                this.m_bMinFinishReadOnly = value;
                this.OnPropertyChanged("MinFinishReadOnly");

                return;
            }
        }

        public DateTime? MinStart
        {
            get { return this.m_daMinStart; }
            set
            {
                if (value == this.m_daMinStart)
                    return;

                if (this.MinStartReadOnly)
                    return;

                this.m_daMinStart = value;
                this.OnPropertyChanged("MinStart");

                return;
            }
        }

        public bool MinStartReadOnly
        {
            get { return this.m_bMinSartReadOnly; }
            set
            {
                if (value == this.m_bMinSartReadOnly)
                    return;

                this.m_bMinSartReadOnly = value;
                this.OnPropertyChanged("MinStartReadOnly");

                return;
            }
        }

        public DateTime? MaxStart
        {
            get { return this.m_daMaxStart; }
            set
            {
                if (value == this.m_daMaxStart)
                    return;

                if (this.MaxStartReadOnly)
                    return;

                this.m_daMaxStart = value;
                this.OnPropertyChanged("MaxStart");

                return;
            }
        }

        public bool MaxStartReadOnly
        {
            get { return this.m_bMaxStartReadOnly; }
            set
            {
                if (value == this.m_bMaxStartReadOnly)
                    return;

                this.m_bMaxStartReadOnly = value;
                this.OnPropertyChanged("MaxStartReadOnly");

                return;
            }
        }

        /// <summary>
        /// Here the read-only flag is tested before the equality check, which only changes the
        /// order of two early returns.
        /// </summary>
        public bool IsMilestone
        {
            get { return m_bIsMilestone; }
            set
            {
                if (m_bIsMilestoneReadOnly)
                    return;

                if (value == this.m_bIsMilestone)
                    return;

                this.m_bIsMilestone = value;
                this.OnPropertyChanged("IsMilestone");

                return;
            }
        }

        public bool IsMilestoneReadOnly
        {
            get { return this.m_bIsMilestoneReadOnly; }
            set
            {
                if (value == this.m_bIsMilestoneReadOnly)
                    return;

                this.m_bIsMilestoneReadOnly = value;
                this.OnPropertyChanged("IsMilestoneReadOnly");

                return;
            }
        }

        /// <summary>
        /// The getter caps the value at Effort. Example: Effort 5h and stored 7h return 5h, but the
        /// field keeps 7h, so raising Effort later exposes more of it.
        /// </summary>
        public TimeSpan CompletedEffort
        {
            get
            {
                if (this.m_tsCompletedEffort > this.m_tsEffort)
                    return this.m_tsEffort;
                else
                    return this.m_tsCompletedEffort;
            }
            set
            {
                if (this.m_bCompletedEffortReadOnly)
                    return;

                if (value == this.m_tsCompletedEffort)
                    return;

                this.m_tsCompletedEffort = value;
                this.OnPropertyChanged("CompletedEffort");

                return;
            }
        }

        public bool CompletedEffortReadOnly
        {
            get { return this.m_bCompletedEffortReadOnly; }
            set
            {
                if (value == this.m_bCompletedEffortReadOnly)
                    return;

                this.m_bCompletedEffortReadOnly = value;
                this.OnPropertyChanged("CompletedEffortReadOnly");

                return;
            }
        }

        /// <summary>
        /// Changing this also raises PlannedWorkedRatio and IsInPlanningScope, because both are
        /// computed from it.
        /// </summary>
        public TimeSpan CompletedEffortCalc
        {
            get { return this.m_tsCompletedEffortCalc; }
            set
            {
                if (this.m_bCompletedEffortCalcReadOnly)
                    return;

                if (value == this.m_tsCompletedEffortCalc)
                    return;

                this.m_tsCompletedEffortCalc = value;
                this.OnPropertyChanged("CompletedEffortCalc");

                this.OnPropertyChanged("PlannedWorkedRatio");
                this.OnPropertyChanged("IsInPlanningScope");

                return;
            }
        }

        public bool CompletedEffortCalcReadOnly
        {
            get { return this.m_bCompletedEffortCalcReadOnly; }
            set
            {
                if (value == this.m_bCompletedEffortCalcReadOnly)
                    return;

                this.m_bCompletedEffortCalcReadOnly = value;
                this.OnPropertyChanged("CompletedEffortCalcReadOnly");

                return;
            }
        }

        /// <summary>
        /// Absolute gap between planned and calculated completed effort. Example: Effort 8h with 5h
        /// done gives 3h, and Effort 8h with 10h done gives 2h. IsInPlanningScope tells which side
        /// the gap is on.
        /// </summary>
        public TimeSpan PlannedWorkedRatio
        {
            get 
            {
                if (this.Effort > this.CompletedEffortCalc)
                    return this.Effort - this.CompletedEffortCalc;
                else
                    return this.CompletedEffortCalc - this.Effort;
            }
            // Any assigned value is discarded. The setter only raises the notification, which
            // gives callers a way to force a refresh. ShowEffortDetails, CanHide and CompleteCosts
            // have setters that work the same way.
            set
            {
                this.OnPropertyChanged("PlannedWorkedRatio");
            }
        }

        /// <summary>
        /// True only while planned effort is strictly greater than calculated completed effort, so
        /// equal values count as out of scope.
        /// </summary>
        public bool IsInPlanningScope
        {
            get 
            {
                return Effort > this.CompletedEffortCalc;
            }
    
        }

        public double Completion
        {
            get { return this.m_dCompletion; }
            set
            {
                if (this.m_bCompletionReadOnly)
                    return;

                if (value == this.m_dCompletion)
                    return;

                this.m_dCompletion = value;
                this.OnPropertyChanged("Completion");

                return;
            }
        }

        public bool CompletionReadOnly
        {
            get { return this.m_bCompletionReadOnly; }
            set
            {
                if (value == this.m_bCompletionReadOnly)
                    return;

                this.m_bCompletionReadOnly = value;
                this.OnPropertyChanged("CompletionReadOnly");

                return;
            }
        }

        /// <summary>
        /// Only a milestone can be corrupt: it is corrupt when work has been booked against it,
        /// meaning CompletedEffortCalc is above zero minutes. A non-milestone always returns false.
        /// </summary>
        public bool IsCorruptPlanning
        {
            get
            {
                bool bRes = false;

                if (!IsMilestone)
                    return bRes;

                if (CompletedEffortCalc.TotalMinutes > 0)
                {
                    bRes = true;
                }
                else
                {
                    bRes = false;
                }
                return bRes;
            }
        }

        /// <summary>
        /// Traced case by case, the result is true for every non-milestone, and for a milestone it
        /// equals IsCorruptPlanning.
        /// </summary>
        public bool ShowEffortDetails
        {
            get 
            {
                if (!CanGetCorruptedPlanning && (!IsMilestone))
                    return true;

                if (IsCorruptPlanning)
                    return true;

                if (!IsMilestone)
                    return true;

                return false;
            }
            set
            {
                OnPropertyChanged("ShowEffortDetails");
            }
        }

        /// <summary>
        /// Plain auto-property. Setting it raises no notification.
        /// </summary>
        public bool CanGetCorruptedPlanning
        {
            get;
            set;
        }
            

        public bool IsCompleted
        {
            get { return this.m_bIsCompleted; }
            set
            {
                if (value == this.m_bIsCompleted)
                    return;

                this.m_bIsCompleted = value;
                this.OnPropertyChanged("IsCompleted");

                return;
            }
        }

        public string AssignmentsString
        {
            get { return this.m_strAssignmentsString; }
            set
            {
                if (value == this.m_strAssignmentsString)
                    return;

                this.m_strAssignmentsString = value;
                this.OnPropertyChanged("AssignmentsString");

                return;
            }
        }

        public string IndexString
        {
            get
            { return this.m_strIndexString; }
            set
            {
                if (value == this.m_strIndexString)
                    return;

                this.m_strIndexString = value;
                this.OnPropertyChanged("IndexString");

                return;
            }
        }

        public string PredecessorsString
        {
            get { return this.m_strPredecessorsString; }
            set
            {
                if (value == this.m_strPredecessorsString)
                    return;

                this.m_strPredecessorsString = value;
                this.OnPropertyChanged("PredecessorsString");

                return;
            }
        }

        /// <summary>
        /// Replacing the collection raises "Predecessors", but views bound to the old collection's
        /// own change events keep watching the old instance.
        /// </summary>
        public ObservableCollection<PredecessorItem> Predecessors
        {
            get{ return this.m_olidPreds; }
            set
            {
                this.m_olidPreds = value;
                this.OnPropertyChanged("Predecessors");

                return;
            }
        }

        /// <summary>
        /// Both the Start and Finish setters walk this collection to keep successors from starting
        /// before this item's finish.
        /// </summary>
        public ObservableCollection<ItemBaseGanttViewModel> Successors
        {
            get { return this.m_clSuccessors; }
            set
            {
                this.m_clSuccessors = value;
                this.OnPropertyChanged("Successors");

                return;
            }
        }
        
        public Schedule Schedule
        {
            get { return this.m_Schedule; }
            set
            {
                this.m_Schedule = value;
                this.OnPropertyChanged("Schedule");

                return;
            }
        }

        public ObservableCollection<AssignmentItem> Assignments
        {
            get{ return this.m_oliaAssignments; }
            set
            {
                this.m_oliaAssignments = value;
                this.OnPropertyChanged("Assignments");                

                return;
            }
        }

        // Is used to store a reference to the related record
        public Object Tag
        {
            get { return this.m_objTag; }
            set
            {
                if (value == this.m_objTag)
                    return;

                // Without this condition the task was marked 'Modified' wrongly far too often
                if ((this.m_objTag != null) && this.m_objTag.Equals(value))
                    return;

                this.m_objTag = value;
                this.OnPropertyChanged("Tag"); 
                
                return;
            }
        }

        public bool CanHaveSubtasks
        {
            get { return this.m_bCanHaveSubtasks; }
            set
            {
                if (value.Equals(m_bCanHaveSubtasks))
                    return;

                this.m_bCanHaveSubtasks = value;
                this.OnPropertyChanged("CanHaveSubtasks");

                return;
            }
        }

        public bool CanHaveNotes
        {
            get { return this.m_bCanHaveNotes; }
            set
            {
                if (value.Equals(m_bCanHaveNotes))
                    return;

                this.m_bCanHaveNotes = value;
                this.OnPropertyChanged("CanHaveNotes");

                return;
            }
        }

        public bool HasNotes
        {
            get { return this.m_bHasNotes; }
            set
            {
                if (value.Equals(m_bHasNotes))
                    return;

                this.m_bHasNotes = value;
                this.OnPropertyChanged("HasNotes");

                return;
            }
        }
        
        public bool CanFinalize
        {
            get { return this.m_bCanFinalize; }
            set
            {
                if (value.Equals(m_bCanFinalize))
                    return;

                this.m_bCanFinalize = value;
                this.OnPropertyChanged("CanFinalize");

                return;
            }
        }

        /// <summary>
        /// Raises CanHide as well, since the CanHide getter reads this flag first. This setter has
        /// no equality check, so it notifies on every assignment.
        /// </summary>
        public bool AlwaysAllowHide
        {
            get{ return m_bAlwaysAllowHide; }
            set
            {
                this.m_bAlwaysAllowHide = value;
                this.OnPropertyChanged("AlwaysAllowHide"); 

                this.OnPropertyChanged("CanHide");

                return;
            }
        }

        /// <summary>
        /// Hideable when AlwaysAllowHide is set, when the item is a completed non-milestone, or
        /// when it is a corrupt milestone. Example: a completed milestone with no booked work
        /// cannot be hidden.
        /// </summary>
        public bool CanHide
        {
            get 
            {
                if (AlwaysAllowHide)
                    return true;

                bool bAllow = false;

                if ((IsCompleted == true) && (IsMilestone == false))
                    bAllow = true;

                if (IsCorruptPlanning)
                    bAllow = true;

                return bAllow;
            }

            set
            {
                this.OnPropertyChanged("CanHide");
            }
        }    

        public bool CanDelete
        {
            get { return this.m_bCanDelete; }
            set
            {
                this.m_bCanDelete = value;
                this.OnPropertyChanged("CanDelete");

                return;
            }
        }

        public enDisplayStates DisplayState
        {
            get { return this.m_enDisplayState; }

            set
            {
                // m_enDisplayState.Equals(value) does not work here!
                if (value.Equals(m_bHasNotes))
                    return;

                this.m_enDisplayState = value;
                this.OnPropertyChanged("DisplayState");

                return;
            }
        }

        /// <summary>
        /// Read-only bars, Contract display state and expired items always return false, whatever
        /// the stored flag says. The stored flag decides only when none of these applies.
        /// </summary>
        public bool CanChangeState
        {
            get 
            {
                if (IsReadOnly)
                    return false;

                if (DisplayState.Equals(enDisplayStates.Contract))
                    return false;

                if (IsExpired)
                    return false;

                return this.m_bCanChangeState;
            }

            // Stores the flag that the getter falls back to. It does not override the read-only,
            // Contract and expiry checks.
            set 
            {
                if (value == this.m_bCanChangeState)
                    return;

                this.m_bCanChangeState = value;
                this.OnPropertyChanged("CanChangeState");

                return;
            }
        }

        public string Description
        {
            get { return this.m_strDescription; }
            set
            {
                if (value == this.m_strDescription)
                    return;

                this.m_strDescription = value;
                this.OnPropertyChanged("Description"); 
                
                return;
            }
        }

        public string Number
        {
            get { return this.m_strNumber; }

            set
            {
                if (value == this.m_strNumber)
                    return;

                this.m_strNumber = value;
                this.OnPropertyChanged("Number");

                return;
            }
        }

        public string ProjectNumber
        {
            get { return this.m_strProjectNumber; }
            set
            {
                if (value == this.m_strProjectNumber)
                    return;

                this.m_strProjectNumber = value;
                this.OnPropertyChanged("ProjectNumber");

                return;
            }
        }

        public string ProjectName
        {
            get { return this.m_strProjectName; }
            set
            {
                if (value == this.m_strProjectName)
                    return;

                this.m_strProjectName = value;
                this.OnPropertyChanged("ProjectName");

                return;
            }
        }

        public string ProjectNote
        {
            get { return this.m_strProjectNote; }
            set
            {
                if (value == this.m_strProjectNote)
                    return;

                this.m_strProjectNote = value;
                this.OnPropertyChanged("ProjectNote");

                return;
            }
        }

        /// <summary>
        /// Like the resource-string and HasDocuments setters below, this one has no equality check,
        /// so each assignment notifies and, while tracking, sets WasChanged even if the value did
        /// not change.
        /// </summary>
        public string ProjectCustomer
        {
            get { return this.m_strProjectCustomer; }
            set
            {
                this.m_strProjectCustomer = value;
                this.OnPropertyChanged("ProjectCustomer");

                return;
            }
        }

        /// <summary>
        /// Reads the chart's IsBarReadOnly value for this instance. Any exception is written to
        /// Trace and reported as false, so a failed lookup makes the bar look editable.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                bool bRes = false;

                try
                {
                    bRes = ChartViewBase.GetIsBarReadOnly(this);
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    bRes = false;
                }

                return bRes;
            }
            // If SetIsBarReadOnly throws, no notification is raised and the error only goes to
            // Trace.
            set
            {
                try
                {
                    ChartViewBase.SetIsBarReadOnly(this, value);
                    this.OnPropertyChanged("IsReadOnly");
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                }

                return;
            }
        }

        /// <summary>
        /// A Finish with a year before 1900 is treated as unset, and MaxFinish is used instead.
        /// Example: with Finish at DateTime.MinValue and MaxFinish yesterday this returns true, and
        /// with no MaxFinish it returns false.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                if (Finish.Year < 1900)
                {
                    if (MaxFinish == null)
                        return false;

                    if (((DateTime)MaxFinish) <= DateTime.Now)
                        return true;

                    return false;
                }

                if (Finish <= DateTime.Now)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Compares against local DateTime.Now, so a start exactly at the current moment already
        /// counts as expired.
        /// </summary>
        public bool IsStartExpired
        {
            get
            {
                if(Start <= DateTime.Now)
                    return true;

                return false;
            }
        }

        public string MachineResourceString
        {
            get { return this.m_strMachineResourceString; }
            set
            {
                this.m_strMachineResourceString = value;
                this.OnPropertyChanged("MachineResourceString");

                return;
            }
        }


        public string ArticleResourceString
        {
            get { return this.m_strArticleResourceString; }
            set
            {
                this.m_strArticleResourceString = value;
                this.OnPropertyChanged("ArticleResourceString");

                return;
            }
        }
        public bool HasDocuments
        {
            get { return this.m_bHasDocuments; }
            set
            {
                this.m_bHasDocuments = value;
                this.OnPropertyChanged("HasDocuments");

                return;
            }
        }

        public bool CalcCosts
        {
            get 
            { 
                return this.m_bCalcCosts; 
            }
            set
            {
                if (value.Equals(m_bCalcCosts))
                    return;

                this.m_bCalcCosts = value;
                this.OnPropertyChanged("CalcCosts");

                return;
            }
        }

        /// <summary>
        /// Human-resource cost, kept in m_bHumanCosts. Each of the three cost setters also raises
        /// CompleteCosts, because that total is computed from all three.
        /// </summary>
        public double Cost
        {
            get
            {
                return this.m_bHumanCosts;
            }

            set
            {
                if (value == this.m_bHumanCosts)
                    return;

                this.m_bHumanCosts = value;
                this.OnPropertyChanged("Cost");
                this.OnPropertyChanged("CompleteCosts");

                return;
            }
        }

        public double MachineCosts
        {
            get
            {
                return this.m_fMachineCosts;
            }

            set
            {
                if (value == this.m_fMachineCosts)
                    return;

                this.m_fMachineCosts = value;
                this.OnPropertyChanged("MachineCosts");
                this.OnPropertyChanged("CompleteCosts");

                return;
            }
        }

        public double ArticleCosts
        {
            get
            {
                return this.m_dArticleCosts;
            }

            set
            {
                if (value == this.m_dArticleCosts)
                    return;

                this.m_dArticleCosts = value;
                this.OnPropertyChanged("ArticleCosts");
                this.OnPropertyChanged("CompleteCosts");

                return;
            }
        }

        /// <summary>
        /// Sum of the three cost parts. Example: Cost 100, MachineCosts 40 and ArticleCosts 10 give
        /// 150.
        /// </summary>
        public double CompleteCosts
        {
            get
            {
                double fCost;

                fCost = Cost;
                fCost += MachineCosts;
                fCost += ArticleCosts;

                return fCost;
            }

            set
            {
                this.OnPropertyChanged("CompleteCosts");
            }
        }

        public bool CanChangePosition
        {
            get;
            set;
        }

        /// <summary>
        /// Loads on first read. With the base LoadNotes, which loads nothing, the field stays null
        /// and this getter returns null.
        /// </summary>
        public ObservableCollection<NoteViewModelBase> Notes
        {
            get
            {
                if (m_clNotes == null)
                    LoadNotes();

                return this.m_clNotes;
            }
            set
            {
                this.m_clNotes = value;
                this.OnPropertyChanged("Notes");

                return;
            }
        }
        
        /// <summary>
        /// Each assignment, including setting the same value again, clears WasChanged and the Start
        /// reference point. Enabling tracking therefore starts a fresh change window.
        /// </summary>
        public bool EnableChangeTracking
        {
            set
            {
                this.m_bChangeTracking = value;
                this.WasChanged = false;
                this.StartOnEnableTracking = null;

                return;
            }

            get
            {
                return this.m_bChangeTracking;
            }
        }

        /// <summary>
        /// Set only by OnPropertyChanged while tracking is on, or by direct assignment. Nothing in
        /// this class clears it except EnableChangeTracking.
        /// </summary>
        public bool WasChanged
        {
            get;
            set;
        }

        #endregion

        #region Property change support
        
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name and then, while tracking is enabled, marks the
        /// item as changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscriber the method returns before the tracking step, so an item that
            // nobody has bound to never sets WasChanged.
            if (this.PropertyChanged == null)
                return;

            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

            // Every notification counts as a change, including the computed names raised alongside
            // a real change and the ones raised by RefreshBasicData.
            if (this.EnableChangeTracking)
                this.WasChanged = true;

            return;
        }

        #endregion

        /// <summary>
        /// Forces bound views to re-read Content and Description, for example after their values
        /// were changed elsewhere. While tracking, this also sets WasChanged.
        /// </summary>
        public void RefreshBasicData()
        {
            this.OnPropertyChanged("Content");
            this.OnPropertyChanged("Description");

            return;
        }
                
        /// <summary>
        /// Base version does nothing. RefreshCosts is the public entry that calls it.
        /// </summary>
        protected virtual void CalcResourceCosts()
        {
            return;
        }

        /// <summary>
        /// Base overloads for human, article and machine resources do nothing and return false. The
        /// bSave parameter is not read here.
        /// </summary>
        public virtual bool AssignResource(tbl_HumanResources res, bool bSave = true)
        {
            return false;
        }

        public virtual bool AssignResource(tbl_ArticleResources res, bool bSave = true)
        {
            return false;
        }

        public virtual bool AssignResource(tbl_MachineResources res, bool bSave = true)
        {
            return false;
        }
        
        /// <summary>
        /// Called by the Notes getter whenever the field is null. Returns false and loads nothing
        /// here.
        /// </summary>
        public virtual bool LoadNotes()
        {
            return false;
        }

        /// <summary>
        /// Base version sets the out parameter to null and returns false, so a caller must check
        /// the return value before using vmNote.
        /// </summary>
        public virtual bool AddNote(tbl_HumanResources dbResCreator, tbl_HumanResources dbResReceiver, string strNote, enNoteState noteState, out NoteViewModelBase vmNote)
        {
            vmNote = null;
            return false;
        }

        /// <summary>
        /// Sets the field straight to null without a notification, so bound views see fresh notes
        /// only after Notes is raised or read again.
        /// </summary>
        public virtual void ResetNotes()
        {
            this.m_clNotes = null;
        }

        /// <summary>
        /// Runs CalcResourceCosts. Any notification depends on what that method does.
        /// </summary>
        public virtual void RefreshCosts()
        {
            CalcResourceCosts();
        }

        /// <summary>
        /// Base version changes nothing and returns false.
        /// </summary>
        public virtual bool SetVisibility(bool bVisible)
        {
            return false;
        }

        /// <summary>
        /// Base version builds nothing and returns false. The resource-string properties keep their
        /// current values.
        /// </summary>
        public virtual bool BuildResourceStrings()
        {
            return false;
        }
    }
}
