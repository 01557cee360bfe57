using Xunit;
public class SmokeTests { [Fact] public void Radix() { Assert.Equal(2, (int)CCSAdaptor.RegisterWindowEnum.DisplayRadix.eDecRadix); } }
