/*
 * Holds the items from one import together with its file name, item date, message type, session
 * number and store directory. All members are plain read/write values.
 */
using System;
using System.Collections.Generic;
using VELRENIA.General.DatabaseEntity.GenericProperties;

namespace VELRENIA.General.DatabaseEntity.Set
{
    public class ItemSet
    {
        /// <summary>
        /// Neither Item nor ItemFull overrides equality, so this set compares by reference. Two
        /// objects with the same article number are both kept.
        /// </summary>
        private HashSet<Item> FItemSet = new HashSet<Item>();
        private string FImportFilename;
        private DateTime FItemDate;
        private MessageType FMessageType;
        private int FSessionNumber;
        public string StoreDirectory { get; set; }
        public int SessionNumber { get { return this.FSessionNumber; } set { this.FSessionNumber = value; } }
        public DateTime ItemDate { get { return this.FItemDate; } set { this.FItemDate = value; } }
        public string ImportFilename { get { return this.FImportFilename; } set { this.FImportFilename = value; } }
        public MessageType MessageType { get { return this.FMessageType; } set { this.FMessageType = value; } }
        public HashSet<Item> Items { get { return this.FItemSet; } set { this.FItemSet = value; } }

    }
}
