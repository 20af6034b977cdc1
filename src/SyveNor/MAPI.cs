using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SyveNor
{
	/// <summary>
	/// Hands a mail to the user's mail client through Simple MAPI (MAPISendMail in mapi32.dll),
	/// which shows the client's window so the user can look at it and send it.
	/// </summary>
	public class MAPI
	{
		const int MAPI_LOGON_UI = 0x00000001;
		const int MAPI_DIALOG = 0x00000008;
		const int MAPI_TO = 1;

		List<string> m_recipientsTo = new List<string>();

		public void AddRecipientTo(string email)
		{
			m_recipientsTo.Add(email);
		}

		/// <summary>
		/// Opens the mail client's window with the message; returns the Simple MAPI result code (0 for success).
		/// </summary>
		public int SendMailPopup(string subject, string body)
		{
			MapiMessage message = new MapiMessage();
			message.subject = subject;
			message.noteText = body;
			int size = Marshal.SizeOf(typeof(MapiRecipDesc));
			IntPtr recipients = Marshal.AllocHGlobal(size * m_recipientsTo.Count);
			try
			{
				for (int i = 0; i < m_recipientsTo.Count; i++)
				{
					MapiRecipDesc recipient = new MapiRecipDesc();
					recipient.recipClass = MAPI_TO;
					recipient.name = m_recipientsTo[i];
					Marshal.StructureToPtr(recipient, (IntPtr)((long)recipients + i * size), false);
				}
				message.recipCount = m_recipientsTo.Count;
				message.recips = recipients;
				return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
			}
			finally
			{
				for (int i = 0; i < m_recipientsTo.Count; i++)
					Marshal.DestroyStructure((IntPtr)((long)recipients + i * size), typeof(MapiRecipDesc));
				Marshal.FreeHGlobal(recipients);
			}
		}

		[DllImport("mapi32.dll", CharSet = CharSet.Ansi)]
		static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		class MapiMessage
		{
			public int reserved;
			public string subject;
			public string noteText;
			public string messageType;
			public string dateReceived;
			public string conversationID;
			public int flags;
			public IntPtr originator;
			public int recipCount;
			public IntPtr recips;
			public int fileCount;
			public IntPtr files;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		struct MapiRecipDesc
		{
			public int reserved;
			public int recipClass;
			public string name;
			public string address;
			public int eIDSize;
			public IntPtr entryID;
		}
	}
}
