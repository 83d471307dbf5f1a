namespace Recompiled
{
    public sealed class W1_017DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
    {
        public string Name => "w1_017";
        public int LbaStart => 27058;
        public uint Base => 0x8017D000u;
        public uint Size => 0x3000u;

        public System.Collections.Generic.IReadOnlyDictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new System.Collections.Generic.Dictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
        {
            [0x8017D3ACu] = SoTN_w1_017.DestroyEntity_w1_017,
            [0x8017D418u] = SoTN_w1_017.LoadWeaponPalette_w1_017,
            [0x8017D4B0u] = SoTN_w1_017.SetSpriteBank1_w1_017,
            [0x8017D4D8u] = SoTN_w1_017.SetSpriteBank2_w1_017,
            [0x8017D500u] = SoTN_w1_017.SetWeaponAnimation_w1_017,
            [0x8017D528u] = SoTN_w1_017.DecelerateX_w1_017,
            [0x8017D570u] = SoTN_w1_017.DecelerateY_w1_017,
            [0x8017D5B8u] = SoTN_w1_017.SetSpeedX_w1_017,
            [0x8017D5D4u] = SoTN_w1_017.func_8017D5D4_w1_017,
            [0x8017D5E0u] = SoTN_w1_017.DestroyEntityWeapon_w1_017,
            [0x8017D650u] = SoTN_w1_017.SetWeaponProperties_w1_017,
            [0x8017D74Cu] = SoTN_w1_017.EntityWeaponAttack_w1_017,
            [0x8017E084u] = SoTN_w1_017.func_ptr_80170004_w1_017,
            [0x8017E08Cu] = SoTN_w1_017.func_ptr_80170008_w1_017,
            [0x8017E094u] = SoTN_w1_017.func_ptr_8017000C_w1_017,
            [0x8017E09Cu] = SoTN_w1_017.func_ptr_80170010_w1_017,
            [0x8017E0A4u] = SoTN_w1_017.func_ptr_80170014_w1_017,
            [0x8017E0ACu] = SoTN_w1_017.GetWeaponId_w1_017,
            [0x8017E0B4u] = SoTN_w1_017.EntityWeaponShieldSpell_w1_017,
            [0x8017E0BCu] = SoTN_w1_017.func_ptr_80170024_w1_017,
            [0x8017E0C4u] = SoTN_w1_017.func_ptr_80170028_w1_017,
            [0x8017E0CCu] = SoTN_w1_017.WeaponUnused2C_w1_017,
            [0x8017E0D4u] = SoTN_w1_017.WeaponUnused30_w1_017,
            [0x8017E0DCu] = SoTN_w1_017.WeaponUnused34_w1_017,
            [0x8017E0E4u] = SoTN_w1_017.WeaponUnused38_w1_017,
            [0x8017E0ECu] = SoTN_w1_017.WeaponUnused3C_w1_017,
        };
    }
}
