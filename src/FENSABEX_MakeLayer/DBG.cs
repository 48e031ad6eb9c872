/// <summary>
/// DialogGridCreate の定数（using static DBG）。
/// </summary>
public static class DBG
{
	public static class KeyWord
	{
		// 線種ダイアログで何も選ばれなかったときの表示と保存値。
		public const string 未選択 = "(なし)";
	}
}
