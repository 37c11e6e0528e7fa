/*
 * Exercises TestKL.KL alone, recording every SensorStateChanged as "kl:sensor=state" text so the
 * tests can count and read the events.
 */
using System.Collections.Generic;
using TestKL;
using Xunit;

namespace KL.Tests
{
	public class KLTests
	{
		readonly TestKL.KL kl = new TestKL.KL(3);
		readonly List<string> events = new List<string>();

		public KLTests()
		{
			kl.SensorStateChanged += (klAddress, sensor, state) => events.Add(klAddress + ":" + sensor + "=" + state);
		}

		[Fact]
		public void SensorEventsFireOnlyOnChange()
		{
			var alarm = new[] { new StateStruct { Address = new AddressStruct { KL = 3, addr = 5 }, State = 1 } };

			kl.SetSensorStates(alarm);
			kl.SetSensorStates(alarm);

			Assert.Equal(new[] { "3:5=1" }, events);
			Assert.Equal(1, kl.GetSensorStates(5));
		}

		[Fact]
		public void DisabledResetsEverySensorToNoData()
		{
			kl.State = KLState.ENABLED;
			kl.SetSensorStates(new byte[] { 0, 0, 4 });
			events.Clear();

			// Events fire only on change, so only sensors 1 and 2, whose states differed from
			// 0xff, report the reset.
			kl.State = KLState.DISABLED;

			Assert.Equal(new[] { "3:1=255", "3:2=255" }, events);
			Assert.All(kl.SensorStates, s => Assert.Equal(0xff, s));
		}
	}
}
