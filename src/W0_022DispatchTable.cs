/*
 * Describes one loadable overlay to the runtime: an identifying name, a starting logical block
 * address, the memory address it sits at, its size, and a table that maps entry addresses to the
 * C# methods that run the code found there. A caller holding a CpuContext and IMemory looks up an
 * address in Functions and invokes the matching handler.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Recompiled;

namespace Recompiled
{
	public sealed class W0_022DispatchTable : IOverlay
	{
        public string Name => "w0_022";
        public int LbaStart => 26302;
        /// <summary>
        /// Every key in Functions lies between this base and Base plus Size, running from
        /// 0x8017A814 to 0x8017AF78.
        /// </summary>
        public uint Base => 0x8017A000;
        /// <summary>
        /// The overlay spans 0x8017A000 up to, but not including, 0x8017D000 (0x3000 bytes).
        /// </summary>
        public uint Size => 0x3000;

        /// <summary>
        /// Lookups must use an exact entry address, since an address between entries has no handler
        /// here. Keys must stay unique, because the collection initializer calls Add and a repeated
        /// key would throw when the instance is constructed. From 0x8017AF18 on, entries sit 8
        /// bytes apart, e.g. 0x8017AF18 then 0x8017AF20.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>() {
			{ 0x8017A814U, SoTN_w0_022.DestroyEntity_w0_022 },
			{ 0x8017A880U, SoTN_w0_022.LoadWeaponPalette_w0_022 },
			{ 0x8017A918U, SoTN_w0_022.SetSpriteBank1_w0_022 },
			{ 0x8017A940U, SoTN_w0_022.SetSpriteBank2_w0_022 },
			{ 0x8017A968U, SoTN_w0_022.SetWeaponAnimation_w0_022 },
			{ 0x8017A990U, SoTN_w0_022.DecelerateX_w0_022 },
			{ 0x8017A9D8U, SoTN_w0_022.DecelerateY_w0_022 },
			{ 0x8017AA20U, SoTN_w0_022.SetSpeedX_w0_022 },
			{ 0x8017AA48U, SoTN_w0_022.DestroyEntityWeapon_w0_022 },
			{ 0x8017AAB8U, SoTN_w0_022.SetWeaponProperties_w0_022 },
			{ 0x8017ABB4U, SoTN_w0_022.EntityWeaponAttack_w0_022 },
			{ 0x8017ADB0U, SoTN_w0_022.func_ptr_80170004_w0_022 },
			{ 0x8017AF18U, SoTN_w0_022.func_ptr_80170008_w0_022 },
			{ 0x8017AF20U, SoTN_w0_022.func_ptr_8017000C_w0_022 },
			{ 0x8017AF28U, SoTN_w0_022.func_ptr_80170010_w0_022 },
			{ 0x8017AF30U, SoTN_w0_022.func_ptr_80170014_w0_022 },
			{ 0x8017AF38U, SoTN_w0_022.GetWeaponId_w0_022 },
			{ 0x8017AF40U, SoTN_w0_022.EntityWeaponShieldSpell_w0_022 },
			{ 0x8017AF48U, SoTN_w0_022.func_ptr_80170024_w0_022 },
			{ 0x8017AF50U, SoTN_w0_022.func_ptr_80170028_w0_022 },
			{ 0x8017AF58U, SoTN_w0_022.WeaponUnused2C_w0_022 },
			{ 0x8017AF60U, SoTN_w0_022.WeaponUnused30_w0_022 },
			{ 0x8017AF68U, SoTN_w0_022.WeaponUnused34_w0_022 },
			{ 0x8017AF70U, SoTN_w0_022.WeaponUnused38_w0_022 },
			{ 0x8017AF78U, SoTN_w0_022.WeaponUnused3C_w0_022 }
		};
	}
}
