/*
 * Describes one overlay to the runtime's dispatch layer through IOverlay. It supplies fixed
 * identity and placement values, plus a table that maps addresses to handler methods taking a
 * CpuContext and an IMemory. Every property returns a constant, and the table is built once per
 * instance.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class W1_026DispatchTable : IOverlay
    {
        public string Name => "w1_026";
        public int LbaStart => 27184;
        /// <summary>
        /// Base and Size together cover 0x8017D000 up to, but not including, 0x80180000. Every key
        /// in Functions falls inside that range; for example, 0x8017FC34 lies 0x2C34 above Base.
        /// </summary>
        public uint Base => 0x8017D000;
        public uint Size => 0x3000;

        /// <summary>
        /// Keys are absolute addresses, not offsets from Base. The initializer uses the indexer, so
        /// a repeated key would silently keep only the last handler assigned to it.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017DB9C] = SoTN_w1_026.DestroyEntity_w1_026,
            [0x8017DC08] = SoTN_w1_026.LoadWeaponPalette_w1_026,
            [0x8017DCA0] = SoTN_w1_026.SetSpriteBank1_w1_026,
            [0x8017DCC8] = SoTN_w1_026.SetSpriteBank2_w1_026,
            [0x8017DCF0] = SoTN_w1_026.SetWeaponAnimation_w1_026,
            [0x8017DD18] = SoTN_w1_026.DecelerateX_w1_026,
            [0x8017DD60] = SoTN_w1_026.DecelerateY_w1_026,
            [0x8017DDA8] = SoTN_w1_026.SetSpeedX_w1_026,
            [0x8017DDD0] = SoTN_w1_026.DestroyEntityWeapon_w1_026,
            [0x8017DE40] = SoTN_w1_026.SetWeaponProperties_w1_026,
            [0x8017DF3C] = SoTN_w1_026.EntityWeaponAttack_w1_026,
            [0x8017E34C] = SoTN_w1_026.func_ptr_80170004_w1_026,
            [0x8017E354] = SoTN_w1_026.func_ptr_80170008_w1_026,
            [0x8017E35C] = SoTN_w1_026.func_ptr_8017000C_w1_026,
            [0x8017E364] = SoTN_w1_026.func_ptr_80170010_w1_026,
            [0x8017E36C] = SoTN_w1_026.func_ptr_80170014_w1_026,
            [0x8017E374] = SoTN_w1_026.GetWeaponId_w1_026,
            [0x8017E37C] = SoTN_w1_026.func_BA000_8017B37C_w1_026,
            [0x8017E484] = SoTN_w1_026.EntityWeaponShieldSpell_w1_026,
            [0x8017F3E8] = SoTN_w1_026.func_8017F3E8,
            [0x8017F41C] = SoTN_w1_026.func_ptr_80170024_w1_026,
            [0x8017FC0C] = SoTN_w1_026.func_ptr_80170028_w1_026,
            [0x8017FC14] = SoTN_w1_026.WeaponUnused2C_w1_026,
            [0x8017FC1C] = SoTN_w1_026.WeaponUnused30_w1_026,
            [0x8017FC24] = SoTN_w1_026.WeaponUnused34_w1_026,
            [0x8017FC2C] = SoTN_w1_026.WeaponUnused38_w1_026,
            [0x8017FC34] = SoTN_w1_026.WeaponUnused3C_w1_026,
        };
    }
}
