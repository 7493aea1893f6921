/*
 * Lets the user pick a folder. It hands on to WinForms' FolderBrowserDialog, which only ever
 * returns file-system folders.
 */
using System;
using System.Windows.Forms;

namespace Valnevex.Utilities
{
	public class FolderBrowser : IDisposable
	{
		#region --Private Members--
		private FolderBrowserDialog m_Dialog = new FolderBrowserDialog();
		private bool m_OnlyFilesystem;
		#endregion
		#region --Public Members--
		public bool OnlyFilesystem
		{
			get { return m_OnlyFilesystem; }
			set { m_OnlyFilesystem = value; }
		}

		public string DirectoryPath
		{
			get { return m_Dialog.SelectedPath; }
		}

		public DialogResult ShowDialog(IWin32Window owner)
		{
			return m_Dialog.ShowDialog(owner);
		}

		public void Dispose()
		{
			m_Dialog.Dispose();
		}
		#endregion
	}
}
