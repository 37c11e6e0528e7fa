using System.Collections.Generic;
using Xunit;
using Zones;

namespace KL.Tests
{
	/// <summary>
	/// The jobs of Zones through ZonesClass, as Form1 joins it, over the cable to the controller.
	/// </summary>
	[Collection("cable")]
	public class ZonesTests
	{
		readonly ZonesClass zones = new ZonesClass();
		readonly List<string> statuses = new List<string>();

		public ZonesTests(Cable cable)
		{
			cable.ClearedUnit1();
			zones.SetCOMPort(cable.ProgramEnd);
			zones.SetKLAddress(1);
			zones.SetStatusDelegate(statuses.Add);
		}

		/// <summary>
		/// A table as Form1 reads it from a file: 15 words a sprinkler, each different, then the CRC.
		/// </summary>
		short[][] Table()
		{
			var table = new short[ZonesClass.ADDRESS_LENGTH][];
			for (int i = 0; i < table.Length; i++)
			{
				table[i] = new short[ZonesClass.COMMANDS_LENGTH];
				for (int j = 0; j < ZonesClass.COMMANDS_LENGTH - 1; j++)
					table[i][j] = (short)(i << 8 | j);
				table[i][ZonesClass.COMMANDS_LENGTH - 1] = zones.GetCRC(table[i]);
			}
			return table;
		}

		[Fact]
		public void WrittenTableIsReadBackEqual()
		{
			short[][] table = Table();

			Assert.True(zones.WriteZoneCommands(table));
			// Form1's progress bar runs to 240: a write and a read-back for each of 120 blocks.
			Assert.Equal(240, statuses.Count);
			Assert.Equal(table, zones.ReadZoneCommands());
		}

		[Fact]
		public void VerifyFailsAfterOneWordDiffers()
		{
			short[][] table = Table();
			Assert.True(zones.WriteZoneCommands(table));

			Assert.True(zones.VerifyZoneCommands(table));
			table[239][14]++;
			Assert.False(zones.VerifyZoneCommands(table));
		}

		[Fact]
		public void WriteFailsWhenNoControllerAnswers()
		{
			zones.SetKLAddress(9);

			Assert.False(zones.WriteZoneCommands(Table()));
			Assert.Contains("Ошибка", Assert.Single(statuses));
		}
	}
}
