namespace IxroNix.Dispensing.Dis;

public partial class Dispensing
{
	public DisForm DisForm;

	public DisTreeListView TreeView;
}
