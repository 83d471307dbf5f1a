/*
 * Describes one loadable code region through IOverlay: a name, an LbaStart, a base address, a
 * size, and a table that maps guest addresses to handlers taking a CpuContext and an IMemory.
 * Every property returns a fixed value, and the table is built once per instance.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public sealed class W0_019DispatchTable : IOverlay
    {
        public string Name => "w0_019";

        public int LbaStart => 26260;

        public uint Base => 0x8017A000;

        /// <summary>
        /// With Base 0x8017A000 and Size 0x3000, the region ends just before 0x8017D000, and every
        /// key in Functions, from 0x8017A554 to 0x8017ADAC, falls inside it.
        /// </summary>
        public uint Size => 0x3000;

        /// <summary>
        /// Keys are exact entry addresses, so a handler is found only for an exact match. The
        /// entries from 0x8017AD44 on are 8 bytes apart. Because the collection initializer calls
        /// Add, a duplicate key would throw when the instance is constructed.
        /// </summary>
        public IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, System.Action<CpuContext, IMemory>>
        {
            // Entity functions
            { 0x8017A554, SoTN_w0_019.DestroyEntity_w0_019 },
            { 0x8017A5C0, SoTN_w0_019.LoadWeaponPalette_w0_019 },
            { 0x8017A658, SoTN_w0_019.SetSpriteBank1_w0_019 },
            { 0x8017A680, SoTN_w0_019.SetSpriteBank2_w0_019 },
            { 0x8017A6A8, SoTN_w0_019.SetWeaponAnimation_w0_019 },
            { 0x8017A6D0, SoTN_w0_019.DecelerateX_w0_019 },
            { 0x8017A718, SoTN_w0_019.DecelerateY_w0_019 },
            { 0x8017A760, SoTN_w0_019.SetSpeedX_w0_019 },
            { 0x8017A788, SoTN_w0_019.DestroyEntityWeapon_w0_019 },
            { 0x8017A7DC, SoTN_w0_019.func_8017A7DC_w0_019 },
            { 0x8017A7F8, SoTN_w0_019.SetWeaponProperties_w0_019 },
            { 0x8017A8F4, SoTN_w0_019.EntityWeaponAttack_w0_019 },
            { 0x8017AD44, SoTN_w0_019.func_ptr_80170004_w0_019 },
            { 0x8017AD4C, SoTN_w0_019.func_ptr_80170008_w0_019 },
            { 0x8017AD54, SoTN_w0_019.func_ptr_8017000C_w0_019 },
            { 0x8017AD5C, SoTN_w0_019.func_ptr_80170010_w0_019 },
            { 0x8017AD64, SoTN_w0_019.func_ptr_80170014_w0_019 },
            { 0x8017AD6C, SoTN_w0_019.GetWeaponId_w0_019 },
            { 0x8017AD74, SoTN_w0_019.EntityWeaponShieldSpell_w0_019 },
            { 0x8017AD7C, SoTN_w0_019.func_ptr_80170024_w0_019 },
            { 0x8017AD84, SoTN_w0_019.func_ptr_80170028_w0_019 },
            { 0x8017AD8C, SoTN_w0_019.WeaponUnused2C_w0_019 },
            { 0x8017AD94, SoTN_w0_019.WeaponUnused30_w0_019 },
            { 0x8017AD9C, SoTN_w0_019.WeaponUnused34_w0_019 },
            { 0x8017ADA4, SoTN_w0_019.WeaponUnused38_w0_019 },
            { 0x8017ADAC, SoTN_w0_019.WeaponUnused3C_w0_019 },
        };
    }
}
