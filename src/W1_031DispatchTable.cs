/*
 * Describes one memory overlay to the runtime: its name, a start value, the address window it
 * occupies, and a table mapping entry addresses inside that window to the C# methods that
 * implement them. A caller holding a guest address can look it up in Functions and invoke the
 * delegate with the CPU context and memory.
 */
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public sealed class W1_031DispatchTable : IOverlay
    {
        public string Name => "w1_031";
        public int LbaStart => 27254;
        /// <summary>
        /// Base plus Size gives the window 0x8017D000 up to 0x80180000, and every key in Functions
        /// falls inside it, the highest being 0x8017DF80.
        /// </summary>
        public uint Base => 0x8017D000;
        public uint Size => 0x3000;

        /// <summary>
        /// The table is built once per instance and exposed only through the read-only interface.
        /// Each key is a guest entry address. The last fourteen entries sit 8 bytes apart, from
        /// 0x8017DF18 to 0x8017DF80.
        /// </summary>
        public IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, System.Action<CpuContext, IMemory>>
            {
                [0x8017D918u] = SoTN_w1_031.DestroyEntity_w1_031,
                [0x8017D984u] = SoTN_w1_031.LoadWeaponPalette_w1_031,
                [0x8017DA1Cu] = SoTN_w1_031.SetSpriteBank1_w1_031,
                [0x8017DA44u] = SoTN_w1_031.SetSpriteBank2_w1_031,
                [0x8017DA6Cu] = SoTN_w1_031.SetWeaponAnimation_w1_031,
                [0x8017DA94u] = SoTN_w1_031.DecelerateX_w1_031,
                [0x8017DADCu] = SoTN_w1_031.DecelerateY_w1_031,
                [0x8017DB24u] = SoTN_w1_031.SetSpeedX_w1_031,
                [0x8017DB4Cu] = SoTN_w1_031.DestroyEntityWeapon_w1_031,
                [0x8017DBBCu] = SoTN_w1_031.SetWeaponProperties_w1_031,
                [0x8017DCB8u] = SoTN_w1_031.EntityWeaponAttack_w1_031,
                [0x8017DF18u] = SoTN_w1_031.func_ptr_80170004_w1_031,
                [0x8017DF20u] = SoTN_w1_031.func_ptr_80170008_w1_031,
                [0x8017DF28u] = SoTN_w1_031.func_ptr_8017000C_w1_031,
                [0x8017DF30u] = SoTN_w1_031.func_ptr_80170010_w1_031,
                [0x8017DF38u] = SoTN_w1_031.func_ptr_80170014_w1_031,
                [0x8017DF40u] = SoTN_w1_031.GetWeaponId_w1_031,
                [0x8017DF48u] = SoTN_w1_031.EntityWeaponShieldSpell_w1_031,
                [0x8017DF50u] = SoTN_w1_031.func_ptr_80170024_w1_031,
                [0x8017DF58u] = SoTN_w1_031.func_ptr_80170028_w1_031,
                [0x8017DF60u] = SoTN_w1_031.WeaponUnused2C_w1_031,
                [0x8017DF68u] = SoTN_w1_031.WeaponUnused30_w1_031,
                [0x8017DF70u] = SoTN_w1_031.WeaponUnused34_w1_031,
                [0x8017DF78u] = SoTN_w1_031.WeaponUnused38_w1_031,
                [0x8017DF80u] = SoTN_w1_031.WeaponUnused3C_w1_031,
            };
    }
}
