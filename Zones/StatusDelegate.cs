namespace Zones
{
	/// <summary>
	/// Сообщает состояние обмена с КЛ после каждого шага.
	/// </summary>
	/// <param name="status">Текст состояния.</param>
	internal delegate void StatusDelegate(string status);
}
