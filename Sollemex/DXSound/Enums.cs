/*
 * Declares option sets for how player buttons are highlighted, displayed and sized, and how table
 * columns and rows are sized; each member has an explicit integer value.
 */
namespace Sollemex.DXSound
{
	public enum PlayerSelectedButtonHighlight
	{
		Selected_Color_Default = 0,
		Reverse_Video = 1,
		No_Highlight = 2
	}

	public enum PlayerColumnWidthMode
	{
		Size_to_Number_of_Columns = 0,
		Use_Table_Cell_Width = 1
	}

	public enum PlayerRowHeightMode
	{
		Size_to_Text_Height = 0,
		Size_to_Number_of_Rows = 1,
		Use_Table_Cell_Height = 2
	}

	public enum PlayerButtonDisplayStyle
	{
		Text_and_Image = 0,
		Text_Only = 1,
		Image_Only = 2,
		Blank = 3
	}
	
	public enum PlayerButtonSizeMode
	{
		Fill_Table_Cell = 0,
		AutoSize_to_Text = 1,
		Use_Button_Size = 2,
	}
}
