namespace Selfscan.Tickets.View.Combine
{
  /// <summary>
  /// Defines the parameters within a relationship of two valid items <see cref="WorkItem"/> within the ticket.
  /// </summary>
  internal interface IItemRelationship
  {
    /// <summary>
    /// Gets a value indicating the location of the parent item in relation to the child item.
    /// </summary>
    ParentItemLocation ParentItemLocation { get; }

    /// <summary>
    /// Determines whether <paramref name="proposedChild"/> is a proposed child of a given parent.
    /// </summary>
    /// <param name="proposedChild">The item proposed to be a child of the parent.</param>
    /// <returns><c>true</c> if proposed child is a valid child item; otherwise, <c>false</c>.</returns>
    bool IsEligibleAsChild(WorkItem proposedChild);

    /// <summary>
    /// Determines whether two items have a parent-child relationship.
    /// </summary>
    /// <param name="proposedParent">The item proposed to be a parent of the child.</param>
    /// <param name="proposedChild">The item proposed to be a child of the parent.</param>
    /// <returns><c>true</c> if the two items match criteria for a parent-child relationship; otherwise, <c>false</c>.</returns>
    bool IsParent(WorkItem proposedParent, WorkItem proposedChild);
  }
}
