/*
 * Describes one overlay to the runtime by reporting its name, a start value, a base address and a
 * size, and by mapping entry addresses to handlers that take a CpuContext and an IMemory. The
 * handlers live in another class; this table only binds each address to one of them.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
	/// <summary>
	/// Sealed; it holds no mutable state, and each property returns a constant or the one table
	/// built when an instance is created.
	/// </summary>
	public sealed class W0_055DispatchTable : IOverlay
	{
		public string Name => "w0_055";
		public int   LbaStart => 0x0000688C;
		/// <summary>
		/// Together with Size this gives the range 0x8017A000 up to, but not including, 0x8017D000.
		/// </summary>
		public uint  Base     => 0x8017A000;
		public uint  Size     => 0x00003000;

		/// <summary>
		/// Every key lies inside that range, for example 0x8017B1A0 and 0x8017BC24. Indexer
		/// initializers overwrite a repeated key rather than throwing.
		/// </summary>
		public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
			[0x8017B1A0] = SoTN_w0_055.DestroyEntity_w0_055,
			[0x8017B20C] = SoTN_w0_055.LoadWeaponPalette_w0_055,
			[0x8017B2A4] = SoTN_w0_055.SetSpriteBank1_w0_055,
			[0x8017B2CC] = SoTN_w0_055.SetSpriteBank2_w0_055,
			[0x8017B2F4] = SoTN_w0_055.SetWeaponAnimation_w0_055,
			[0x8017B31C] = SoTN_w0_055.DecelerateX_w0_055,
			[0x8017B364] = SoTN_w0_055.DecelerateY_w0_055,
			[0x8017B3AC] = SoTN_w0_055.SetSpeedX_w0_055,
			[0x8017B3D4] = SoTN_w0_055.DestroyEntityWeapon_w0_055,
			[0x8017B444] = SoTN_w0_055.SetWeaponProperties_w0_055,
			[0x8017B540] = SoTN_w0_055.EntityWeaponAttack_w0_055,
			[0x8017B7B0] = SoTN_w0_055.func_ptr_80170004_w0_055,
			[0x8017BBC4] = SoTN_w0_055.func_ptr_80170008_w0_055,
			[0x8017BBCC] = SoTN_w0_055.func_ptr_8017000C_w0_055,
			[0x8017BBD4] = SoTN_w0_055.func_ptr_80170010_w0_055,
			[0x8017BBDC] = SoTN_w0_055.func_ptr_80170014_w0_055,
			[0x8017BBE4] = SoTN_w0_055.GetWeaponId_w0_055,
			[0x8017BBEC] = SoTN_w0_055.EntityWeaponShieldSpell_w0_055,
			[0x8017BBF4] = SoTN_w0_055.func_ptr_80170024_w0_055,
			[0x8017BBFC] = SoTN_w0_055.func_ptr_80170028_w0_055,
			[0x8017BC04] = SoTN_w0_055.WeaponUnused2C_w0_055,
			[0x8017BC0C] = SoTN_w0_055.WeaponUnused30_w0_055,
			[0x8017BC14] = SoTN_w0_055.WeaponUnused34_w0_055,
			[0x8017BC1C] = SoTN_w0_055.WeaponUnused38_w0_055,
			[0x8017BC24] = SoTN_w0_055.WeaponUnused3C_w0_055,
		};
	}
}
