/*
 * Registers one overlay with the runtime's dispatch layer. It exposes the overlay's name, load
 * position, guest address window and a table mapping guest addresses to C# handlers that take the
 * CPU context and memory.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class W0_032DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
    {
        public string Name => "w0_032";
        public int LbaStart => 0x674A;
        /// <summary>
        /// Base plus Size gives the window 0x8017A000 up to 0x8017D000. Every key in Functions
        /// falls inside it; for example, 0x8017A924 is 0x924 bytes past Base.
        /// </summary>
        public uint Base => 0x8017_A000u;
        public uint Size => 0x3000u;

        /// <summary>
        /// The table is built once per instance and exposed read-only. Keys are exact entry
        /// addresses, so an address partway into a function finds no entry. The entries from
        /// 0x8017AFB0 to 0x8017B018 sit eight bytes apart.
        /// </summary>
        public System.Collections.Generic.IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } =
            new System.Collections.Generic.Dictionary<uint, System.Action<CpuContext, IMemory>>
            {
                [0x8017_A924u] = DestroyEntity_w0_032,
                [0x8017_A990u] = LoadWeaponPalette_w0_032,
                [0x8017_AA28u] = SetSpriteBank1_w0_032,
                [0x8017_AA50u] = SetSpriteBank2_w0_032,
                [0x8017_AA78u] = SetWeaponAnimation_w0_032,
                [0x8017_AAA0u] = DecelerateX_w0_032,
                [0x8017_AAE8u] = DecelerateY_w0_032,
                [0x8017_AB30u] = SetSpeedX_w0_032,
                [0x8017_AB58u] = DestroyEntityWeapon_w0_032,
                [0x8017_ABC8u] = SetWeaponProperties_w0_032,
                [0x8017_ACC4u] = EntityWeaponAttack_w0_032,
                [0x8017_AFB0u] = func_ptr_80170004_w0_032,
                [0x8017_AFB8u] = func_ptr_80170008_w0_032,
                [0x8017_AFC0u] = func_ptr_8017000C_w0_032,
                [0x8017_AFC8u] = func_ptr_80170010_w0_032,
                [0x8017_AFD0u] = func_ptr_80170014_w0_032,
                [0x8017_AFD8u] = GetWeaponId_w0_032,
                [0x8017_AFE0u] = EntityWeaponShieldSpell_w0_032,
                [0x8017_AFE8u] = func_ptr_80170024_w0_032,
                [0x8017_AFF0u] = func_ptr_80170028_w0_032,
                [0x8017_AFF8u] = WeaponUnused2C_w0_032,
                [0x8017_B000u] = WeaponUnused30_w0_032,
                [0x8017_B008u] = WeaponUnused34_w0_032,
                [0x8017_B010u] = WeaponUnused38_w0_032,
                [0x8017_B018u] = WeaponUnused3C_w0_032,
            };
    }
}
