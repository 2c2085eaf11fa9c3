/*
 * Message types for drag-and-drop in a layout: some carry the dragged configurator item, some the
 * Guid of the control involved, and others signal an event by their type alone. Each payload is
 * read-only and set once in a constructor.
 */
using System;

namespace BoardSilverlightSharedStructures
{
    /// <summary>
    /// Base for messages about a dragged item; the protected constructor lets outside code create
    /// only subclasses, and the private parameterless one leaves no way to build one without an
    /// item.
    /// </summary>
    public class LayoutDragMessage
    {
        private readonly ReportConfiguratorItem _draggedObject;
        public ReportConfiguratorItem DraggedObject { get { return _draggedObject; } }
        protected LayoutDragMessage(ReportConfiguratorItem draggedObject)
        {
            _draggedObject = draggedObject;
        }
	private LayoutDragMessage() {}
    }
    public class LayoutDragStartedMessage : LayoutDragMessage
    {
        public LayoutDragStartedMessage(ReportConfiguratorItem draggedObject) : base(draggedObject) { }
    }
    public class ItemDroppedMessage : LayoutDragMessage
    {
        public ItemDroppedMessage(ReportConfiguratorItem draggedObject) : base(draggedObject) { }
    }
    public class LayoutDragCompletedMessage
    {
    }
    /// <summary>
    /// Carries two flags for invalidating the drop-target position; the parameterless constructor
    /// sets both to false.
    /// </summary>
    public class InvalidateLayoutDropTargetPositionMessage
    {
        readonly bool _forceIsActive;
        readonly bool _delayNeeded;

        public bool ForceIsActive { get { return _forceIsActive; } }
        public bool DelayNeeded { get { return _delayNeeded; } }
        public InvalidateLayoutDropTargetPositionMessage()
        {
            _forceIsActive = false;
            _delayNeeded = false;
        }
        public InvalidateLayoutDropTargetPositionMessage(bool forceIsActive, bool delayNeeded)
        {
            _forceIsActive = forceIsActive;
            _delayNeeded = delayNeeded;
        }
    }

    /// <summary>
    /// Same pattern as LayoutDragMessage, carrying the Guid of a control instead of a dragged item.
    /// </summary>
    public class LayoutDDMessage
    {
        private readonly Guid _controlId;
        public Guid ControlId { get { return _controlId; } }
        protected LayoutDDMessage(Guid controlId)
        {
            _controlId = controlId;
        }
	private LayoutDDMessage() {}
    }
    public class ShowLayoutDropTargetsMessage
    {
    }
    public class LayoutDragEnteredMessage : LayoutDDMessage
    {
        public LayoutDragEnteredMessage(Guid controlId) : base(controlId) { }
    }
    public class LayoutDragLeftMessage : LayoutDDMessage
    {
        public LayoutDragLeftMessage(Guid controlId) : base(controlId) { }
    }
    public class LayoutDragOpenedMessage : LayoutDDMessage
    {
        public LayoutDragOpenedMessage(Guid controlId) : base(controlId) { }
    }
    public class LayoutNeedsRefreshingMessage : LayoutDDMessage
    {
        public LayoutNeedsRefreshingMessage(Guid controlId) : base(controlId) { }
    }
    public class LayoutRefreshingMessage : LayoutDDMessage
    {
        public LayoutRefreshingMessage(Guid controlId) : base(controlId) { }
    }
    /// <summary>
    /// Holds two ids set together at construction: the screen being refreshed and the one exposed
    /// as DoNotInvalidateThisId.
    /// </summary>
    public class ScreenRefreshingMessage
    {
        private readonly Guid _screenId;
        private readonly Guid _doNotInvalidateThisID;

        public Guid ScreenId { get { return _screenId; } }
        public Guid DoNotInvalidateThisId { get { return _doNotInvalidateThisID; } }
        public ScreenRefreshingMessage(Guid screenId, Guid doNotInvalidateThisID)
        {
            _screenId = screenId;
            _doNotInvalidateThisID = doNotInvalidateThisID;
        }
    }
}
