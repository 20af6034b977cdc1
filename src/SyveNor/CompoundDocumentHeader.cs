/*
 * Holds a compound document's header fields, its sector allocation tables, the short-stream
 * container and the directory entries, as plain public fields with no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace SyveNor
{
	public class CompoundDocumentHeader
	{
		/// <summary>
		/// Special sector IDs are negative, so any real sector index is zero or above.
		/// </summary>
		private const int FreeSecID = -1;
		private const int EndOfChainSecID = -2;
		private const int SATSecID = -3;
		private const int MSATSecID = -4;

		public byte[] DocumentTypeIdentifier = new byte[8];
		public int RevisionNumber;
		public int versionNumber;
		public ByteOrder byteOrder;
		public int SizeOfSector;
		public int SizeOfShortSector;
		public int TotalNumberOfSectorsForSectorAllocationTable;
		public int FirstSecIDofDirStream;
		public int MinimumSizeOfStdStream;
		public int SecIDofFirstSectorInSSAT;
		public int NumberOfSectorsUSedBySSAT;
		public int SecIDofFirstSectorInMSAT;
		public int NumberOfSectorsUsedForMSAT;

		/// <summary>
		/// Each table is a list of sector IDs, starting empty.
		/// </summary>
		public List<Int32> MSAT = new List<int>();
		public List<Int32> SAT = new List<int>();
		public List<Int32> SSAT = new List<int>();

		/// <summary>
		/// Stays null until code assigns it.
		/// </summary>
		public byte[] ShortStreamContainer = null;
		public List<DirectoryEntry> allDirEntries = new List<DirectoryEntry>();
	}
}
