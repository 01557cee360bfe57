namespace CcsMemoryServerProxy
{
  /// <summary>
  /// Definition of the COM interface
  /// </summary>
  public interface IMFeelingLucky
  {
    void Init();
  }
}
