// Stands for DevExpress.XtraTreeList.Data (DevExpress XtraTreeList): the value type of an unbound column.
namespace DevExpress.XtraTreeList.Data
{
	public enum UnboundColumnType
	{
		Bound,
		Integer,
		Decimal
	}
}
