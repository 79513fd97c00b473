/*
 * Creates each native dialog object and checks that it returns the same Forms dialog on every
 * read. For the open and save dialogs, it also copies the slot into a stack local, frees the
 * original, and checks that the copy still yields that dialog before freeing the copy.
 */
using System.Windows.Forms;
using Xunit;

public unsafe class DialogTests
{
	[Fact]
	public void OpenDialogsHoldTheirFormsDialogAndCopyTheirSlot()
	{
		xa* open = (xa*)Module1.CreateFileOpenDialog();
		OpenFileDialog dialog = Module1.GetOpenFileDialog(open);
		Assert.NotNull(dialog);
		Assert.Same(dialog, Module1.GetOpenFileDialogConst(open));

		xa copy;
		// The copy is made before the original is freed, so it has to hold its own reference.
		Module1.InitOpenFileDialogHandle(&copy, open);
		Module1.FreeOpenFileDialogHandle(open);
		Assert.Same(dialog, Module1.GetOpenFileDialog(&copy));
		Module1.FreeOpenFileDialogHandle(&copy);
		// Size 4 matches OBWFileOpenDialog's declared Size.
		Module1.delete(open, 4);
	}

	[Fact]
	public void SaveDialogsHoldTheirFormsDialogAndCopyTheirSlot()
	{
		xc* save = (xc*)Module1.CreateFileSaveDialog();
		SaveFileDialog dialog = Module1.GetSaveFileDialog(save);
		Assert.NotNull(dialog);
		Assert.Same(dialog, Module1.GetSaveFileDialogConst(save));

		xc copy;
		Module1.InitSaveFileDialogHandle(&copy, save);
		Module1.FreeSaveFileDialogHandle(save);
		Assert.Same(dialog, Module1.GetSaveFileDialog(&copy));
		Module1.FreeSaveFileDialogHandle(&copy);
		Module1.delete(save, 4);
	}

	[Fact]
	public void DirectoryDialogsHoldAFolderBrowser()
	{
		wo* directory = (wo*)Module1.CreateDirectoryOpenDialog();
		FolderBrowserDialog dialog = Module1.GetFolderBrowserDialog(directory);
		Assert.NotNull(dialog);
		Assert.Same(dialog, Module1.GetFolderBrowserDialog(directory));
		Module1.FreeFolderBrowserDialogHandle(directory);
		// Size 28 matches OBWDirectoryOpenDialog's declared Size.
		Module1.delete(directory, 28);
	}
}
