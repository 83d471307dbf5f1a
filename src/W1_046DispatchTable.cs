/*
 * Describes one overlay for the dispatch runtime: its name, start value, base address and byte
 * size, plus a table mapping guest entry addresses to the C# methods that run them. Each method
 * takes the CPU context and memory. Every key lies between Base and Base plus Size.
 */
namespace Recompiled
{
	public sealed class W1_046DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
	{
		public string Name { get; } = "w1_046";
		public int LbaStart { get; } = 27464;
		/// <summary>
		/// Held as uint because the value exceeds int.MaxValue.
		/// </summary>
		public uint Base { get; } = 2149044224U;

		/// <summary>
		/// With this 12288-byte size, the covered range runs from 2149044224 up to, but not
		/// including, 2149056512.
		/// </summary>
		public uint Size { get; } = 12288U;

		/// <summary>
		/// The indexer-style initializer assigns entries, so a repeated key would silently replace
		/// the earlier method rather than throw.
		/// </summary>
		public System.Collections.Generic.IReadOnlyDictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new System.Collections.Generic.Dictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
		{
			[2149047396] = SoTN_w1_046.DestroyEntity_w1_046,
			[2149047504] = SoTN_w1_046.LoadWeaponPalette_w1_046,
			[2149047656] = SoTN_w1_046.SetSpriteBank1_w1_046,
			[2149047696] = SoTN_w1_046.SetSpriteBank2_w1_046,
			[2149047736] = SoTN_w1_046.SetWeaponAnimation_w1_046,
			[2149047776] = SoTN_w1_046.DecelerateX_w1_046,
			[2149047848] = SoTN_w1_046.DecelerateY_w1_046,
			[2149047920] = SoTN_w1_046.SetSpeedX_w1_046,
			[2149047960] = SoTN_w1_046.DestroyEntityWeapon_w1_046,
			[2149048072] = SoTN_w1_046.SetWeaponProperties_w1_046,
			[2149048324] = SoTN_w1_046.EntityWeaponAttack_w1_046,
			[2149050008] = SoTN_w1_046.func_ptr_80170004_w1_046,
			[2149051992] = SoTN_w1_046.func_ptr_80170008_w1_046,
			[2149052000] = SoTN_w1_046.func_ptr_8017000C_w1_046,
			[2149052008] = SoTN_w1_046.func_ptr_80170010_w1_046,
			[2149052016] = SoTN_w1_046.func_ptr_80170014_w1_046,
			[2149052024] = SoTN_w1_046.GetWeaponId_w1_046,
			[2149052032] = SoTN_w1_046.EntityWeaponShieldSpell_w1_046,
			[2149052040] = SoTN_w1_046.func_ptr_80170024_w1_046,
			[2149052048] = SoTN_w1_046.func_ptr_80170028_w1_046,
			[2149052056] = SoTN_w1_046.WeaponUnused2C_w1_046,
			[2149052064] = SoTN_w1_046.WeaponUnused30_w1_046,
			[2149052072] = SoTN_w1_046.WeaponUnused34_w1_046,
			[2149052080] = SoTN_w1_046.WeaponUnused38_w1_046,
			[2149052088] = SoTN_w1_046.WeaponUnused3C_w1_046,
		};
	}
}
