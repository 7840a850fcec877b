/*
 * Decides whether one WorkItem may be grouped under another in the ticket view, with one
 * IItemRelationship class per kind of grouping. Each class offers IsEligibleAsChild, a filter on
 * the child alone, and IsParent, a pairwise test against a proposed parent. Each also reports a
 * ParentItemLocation: Below for the rules that merge equivalent lines (multipacks, full
 * containers, equal items) and Above for the rules that attach dependent lines (deposits,
 * children, additional items, containers). Some pairwise tests check packaging, quantity or
 * container only on the parent, because IsEligibleAsChild applies the same test to the child.
 */
using System;
using Selfscan.Items;

namespace Selfscan.Tickets.View.Combine {
  /// <summary>
  /// Merges packaged lines of the same item; both the scanned item and the resolved item must match
  /// under TicketView.AreEqual.
  /// </summary>
  internal sealed class CombineMultipacks : IItemRelationship {
    public ParentItemLocation ParentItemLocation {
      get { return ParentItemLocation.Below; }
    }

    public bool IsParent(WorkItem proposedParent, WorkItem proposedChild) {
      // An unpackaged parent can't head a multipack; the child's packaging is tested only in
      // IsEligibleAsChild.
      if (proposedParent.ScanRecord.Packaging == Packaging.None) {
        return false;
      }

      if (!TicketView.AreEqual(proposedParent.ScanRecord.Item, proposedChild.ScanRecord.Item)) {
        return false;
      }

      if (!TicketView.AreEqual(proposedParent.Item, proposedChild.Item)) {
        return false;
      }

      return true;
    }

    public bool IsEligibleAsChild(WorkItem proposedChild) {
      if (proposedChild.ScanRecord.Packaging == Packaging.None) {
        return false;
      }

      return true;
    }
  }

  /// <summary>
  /// Merges full containers of one item that share the same container. Example: a parent with
  /// capacity 6 and quantity 6 matches a full child of capacity 6, while a parent with quantity 5
  /// fails the quantity check.
  /// </summary>
  internal sealed class CombineFullContainers : IItemRelationship {
    public ParentItemLocation ParentItemLocation {
      get { return ParentItemLocation.Below; }
    }

    public bool IsParent(WorkItem proposedParent, WorkItem proposedChild) {
      if (proposedParent.ScanRecord.Packaging.Type != PackageType.Container) {
        return false;
      }

      // Capacity is read from the child; IsEligibleAsChild already requires the child's quantity
      // to equal it, so once the parent also passes, both lines are full.
      var capacity = proposedChild.ScanRecord.Packaging.Capacity;
      if (capacity != proposedParent.ScanRecord.Packaging.Capacity) {
        return false;
      }

      if (proposedParent.ScanRecord.Quantity != capacity) {
        return false;
      }

      if (!TicketView.AreEqual(proposedParent.ScanRecord.Item, proposedChild.ScanRecord.Item)) {
        return false;
      }

      if (!TicketView.AreEqual(proposedParent.Item, proposedChild.Item)) {
        return false;
      }

      var parentContainer = proposedParent.ScanRecord.Container;
      // A parent without a container is rejected here; a child without one is excluded by
      // IsEligibleAsChild.
      if (parentContainer == null) {
        return false;
      }

      var childContainer = proposedChild.ScanRecord.Container;
      if (!TicketView.AreEqual(parentContainer, childContainer)) {
        return false;
      }

      return true;
    }

    public bool IsEligibleAsChild(WorkItem proposedChild) {
      if (proposedChild.ScanRecord.Packaging.Type != PackageType.Container) {
        return false;
      }

      var capacity = proposedChild.ScanRecord.Packaging.Capacity;
      if (proposedChild.ScanRecord.Quantity != capacity) {
        return false;
      }

      if (proposedChild.ScanRecord.Container == null) {
        return false;
      }

      return true;
    }
  }

  /// <summary>
  /// Merges lines from the very same scan record with the same item type and item, compared with
  /// the != operator rather than TicketView.AreEqual.
  /// </summary>
  internal sealed class CombineEqualItemsIntra : IItemRelationship {
    public ParentItemLocation ParentItemLocation {
      get { return ParentItemLocation.Below; }
    }

    public bool IsParent(WorkItem proposedParent, WorkItem proposedChild) {
      if (proposedParent.ScanRecord != proposedChild.ScanRecord) {
        return false;
      }

      if (proposedParent.ItemType != proposedChild.ItemType) {
        return false;
      }

      if (proposedParent.Item != proposedChild.Item) {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Any line may be a child; all filtering happens in the pairwise test.
    /// </summary>
    public bool IsEligibleAsChild(WorkItem proposedChild) {
      return true;
    }
  }

  internal sealed class CombineEqualItemsInter : IItemRelationship {
    public ParentItemLocation ParentItemLocation {
      get { return ParentItemLocation.Below; }
    }

    public bool IsParent(WorkItem proposedParent, WorkItem proposedChild) {
      // Lines from different scans merge only when both are unpackaged; lines of one scan record
      // skip this packaging test.
      if (proposedParent.ScanRecord != proposedChild.ScanRecord) {
        if (proposedParent.ScanRecord.Packaging != Packaging.None || proposedChild.ScanRecord.Packaging != Packaging.None) {
          return false;
        }
      }

      if (proposedParent.ItemType != proposedChild.ItemType) {
        return false;
      }

      // A liquidated line stays separate from an unliquidated one of the same item, because their
      // liquidation discounts differ.
      if (proposedParent.Price.LiquidationDiscount != proposedChild.Price.LiquidationDiscount) {
        return false;
      }

      if (!TicketView.AreEqual(proposedParent.Item, proposedChild.Item)) {
        return false;
      }

      return true;
    }

    public bool IsEligibleAsChild(WorkItem proposedChild) {
      return true;
    }
  }

  /// <summary>
  /// Merges single, unpackaged units of the same item that come from different scans.
  /// </summary>
  internal sealed class CombineEqualItemsExtra : IItemRelationship {
    public ParentItemLocation ParentItemLocation {
      get { return ParentItemLocation.Below; }
    }

    public bool IsParent(WorkItem proposedParent, WorkItem proposedChild) {
      // Two lines from one scan record are never combined by this rule.
      if (proposedParent.ScanRecord == proposedChild.ScanRecord) {
        return false;
      }

      if (proposedParent.ScanRecord.Packaging != Packaging.None) {
        return false;
      }

      if (proposedParent.ScanRecord.Quantity != 1) {
        return false;
      }

      if (proposedParent.ItemType != proposedChild.ItemType) {
        return false;
      }

      if (proposedParent.Price.LiquidationDiscount != proposedChild.Price.LiquidationDiscount) {
        return false;
      }

      if (!TicketView.AreEqual(proposedParent.Item, proposedChild.Item)) {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Applies to the child the same no-packaging and quantity-1 test that IsParent applies to the
    /// parent.
    /// </summary>
    public bool IsEligibleAsChild(WorkItem proposedChild) {
      if (proposedChild.ScanRecord.Packaging != Packaging.None) {
        return false;
      }

      if (proposedChild.ScanRecord.Quantity != 1) {
        return false;
      }

      return true;
    }
  }

  /// <summary>
  /// Attaches a container deposit line to the line whose IndividualItem is the deposit's Parent.
  /// </summary>
  internal sealed class IntegrateContainerDeposit : IItemRelationship {
    public ParentItemLocation ParentItemLocation {
      get { return ParentItemLocation.Above; }
    }

    public bool IsParent(WorkItem proposedParent, WorkItem proposedChild) {
      if (proposedChild.Parent != proposedParent.IndividualItem) {
        return false;
      }

      return true;
    }

    public bool IsEligibleAsChild(WorkItem proposedChild) {
      if (proposedChild.ItemType != ItemType.ContainerDeposit) {
        return false;
      }

      return true;
    }
  }

  /// <summary>
  /// Attaches an item deposit line to its owner, linked the same way as container deposits.
  /// </summary>
  internal sealed class IntegrateItemDeposit : IItemRelationship {
    public ParentItemLocation ParentItemLocation {
      get { return ParentItemLocation.Above; }
    }

    public bool IsParent(WorkItem proposedParent, WorkItem proposedChild) {
      if (proposedChild.Parent != proposedParent.IndividualItem) {
        return false;
      }

      return true;
    }

    public bool IsEligibleAsChild(WorkItem proposedChild) {
      if (proposedChild.ItemType != ItemType.ItemDeposit) {
        return false;
      }

      return true;
    }
  }

  /// <summary>
  /// Attaches any line that has a Parent to the line holding that parent IndividualItem.
  /// </summary>
  internal sealed class CombineChildren : IItemRelationship {
    public ParentItemLocation ParentItemLocation {
      get { return ParentItemLocation.Above; }
    }

    public bool IsParent(WorkItem proposedParent, WorkItem proposedChild) {
      if (proposedParent.IndividualItem != proposedChild.Parent) {
        return false;
      }

      return true;
    }

    public bool IsEligibleAsChild(WorkItem proposedChild) {
      // A line with no parent, or one that names itself as its parent, is never made a child, so
      // no line is attached under itself.
      if (proposedChild.Parent == null) {
        return false;
      }

      if (proposedChild.Parent == proposedChild.IndividualItem) {
        return false;
      }

      return true;
    }
  }

  /// <summary>
  /// Attaches additional-item lines to their owner through the Parent link.
  /// </summary>
  internal sealed class IntegrateAdditionalItems : IItemRelationship {
    public ParentItemLocation ParentItemLocation {
      get { return ParentItemLocation.Above; }
    }

    public bool IsParent(WorkItem proposedParent, WorkItem proposedChild) {
      if (proposedChild.Parent != proposedParent.IndividualItem) {
        return false;
      }

      return true;
    }

    public bool IsEligibleAsChild(WorkItem proposedChild) {
      if (proposedChild.ItemType != ItemType.AdditionalItem) {
        return false;
      }

      return true;
    }
  }

  /// <summary>
  /// Attaches a container line to the main-item line of the same scan record; the Parent link plays
  /// no part here.
  /// </summary>
  internal sealed class IntegrateContainer : IItemRelationship {
    public ParentItemLocation ParentItemLocation {
      get { return ParentItemLocation.Above; }
    }

    public bool IsParent(WorkItem proposedParent, WorkItem proposedChild) {
      if (proposedParent.ScanRecord != proposedChild.ScanRecord) {
        return false;
      }

      if (proposedParent.ItemType != ItemType.MainItem) {
        return false;
      }

      return true;
    }

    public bool IsEligibleAsChild(WorkItem proposedChild) {
      if (proposedChild.ItemType != ItemType.Container) {
        return false;
      }

      return true;
    }
  }
}
