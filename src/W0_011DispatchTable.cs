/*
 * Describes one code overlay, w0_011, for the runtime: its name, a fixed LbaStart value, the base
 * address and size of its region, and a table from entry addresses to C# methods. Each method
 * takes the CpuContext and IMemory, so code holding an address in the region can look up and run
 * the matching method.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Holds no mutable state; each member returns a fixed value or the table built at construction.
/// </summary>
public sealed class W0_011DispatchTable : IOverlay
{
	public string Name => "w0_011";
	public int LbaStart => 26148;
	/// <summary>
	/// Functions keys are absolute addresses, not offsets from this base; for example 0x8017ACDC
	/// sits 0xCDC above it.
	/// </summary>
	public uint Base => 0x8017A000;
	/// <summary>
	/// Base 0x8017A000 plus Size 0x3000 spans 0x8017A000 to 0x8017CFFF, and every Functions key
	/// lies inside that range.
	/// </summary>
	public uint Size => 0x3000;

	/// <summary>
	/// Built once per instance and exposed read-only; keys rise from 0x8017ACDC to 0x8017C808, and
	/// several entries sit only eight bytes apart.
	/// </summary>
	public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
		new Dictionary<uint, Action<CpuContext, IMemory>>
		{
			[0x8017ACDC] = SoTN_w0_011.DestroyEntity_w0_011,
			[0x8017AD48] = SoTN_w0_011.LoadWeaponPalette_w0_011,
			[0x8017ADE0] = SoTN_w0_011.SetSpriteBank1_w0_011,
			[0x8017AE08] = SoTN_w0_011.SetSpriteBank2_w0_011,
			[0x8017AE30] = SoTN_w0_011.SetWeaponAnimation_w0_011,
			[0x8017AE58] = SoTN_w0_011.DecelerateX_w0_011,
			[0x8017AEA0] = SoTN_w0_011.DecelerateY_w0_011,
			[0x8017AEE8] = SoTN_w0_011.SetSpeedX_w0_011,
			[0x8017AF10] = SoTN_w0_011.DestroyEntityWeapon_w0_011,
			[0x8017AF80] = SoTN_w0_011.SetWeaponProperties_w0_011,
			[0x8017B07C] = SoTN_w0_011.EntityWeaponAttack_w0_011,
			[0x8017B48C] = SoTN_w0_011.func_ptr_80170004_w0_011,
			[0x8017B494] = SoTN_w0_011.func_ptr_80170008_w0_011,
			[0x8017B49C] = SoTN_w0_011.func_ptr_8017000C_w0_011,
			[0x8017B4A4] = SoTN_w0_011.func_ptr_80170010_w0_011,
			[0x8017B4AC] = SoTN_w0_011.func_ptr_80170014_w0_011,
			[0x8017B4B4] = SoTN_w0_011.GetWeaponId_w0_011,
			[0x8017B4BC] = SoTN_w0_011.EntityWeaponShieldSpell_w0_011,
			[0x8017C0B4] = SoTN_w0_011.func_ptr_80170024_w0_011,
			[0x8017C5D4] = SoTN_w0_011.func_8017C5D4_w0_011,
			[0x8017C744] = SoTN_w0_011.func_8017C744,
			[0x8017C754] = SoTN_w0_011.func_8017C754,
			[0x8017C7B4] = SoTN_w0_011.func_8017C7B4,
			[0x8017C7E0] = SoTN_w0_011.func_ptr_80170028_w0_011,
			[0x8017C7E8] = SoTN_w0_011.WeaponUnused2C_w0_011,
			[0x8017C7F0] = SoTN_w0_011.WeaponUnused30_w0_011,
			[0x8017C7F8] = SoTN_w0_011.WeaponUnused34_w0_011,
			[0x8017C800] = SoTN_w0_011.WeaponUnused38_w0_011,
			[0x8017C808] = SoTN_w0_011.WeaponUnused3C_w0_011,
		};
}
