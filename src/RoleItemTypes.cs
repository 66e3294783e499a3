/// <summary>
/// The face morphs: face size, eye height and width, nose height, width and depth, lip fullness and
/// width, chin length.
/// </summary>
public enum RoleItemTypes
{
	LianDaXiao,
	YanShangXia,
	YanKuanZhai,
	BiZiShangXia,
	BiZiKuanZhai,
	BiZiGaoDi,
	ZuiHouBao,
	ZuiKuanZhai,
	XiaBaChangDuan,
}
