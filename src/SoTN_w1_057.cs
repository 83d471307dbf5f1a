namespace Recompiled;
using System; using System.Runtime.CompilerServices;
using ZalriVel.Runtime; using ZalriVel.Runtime.Context; using ZalriVel.Runtime.Memory; using ZalriVel.Runtime.Dispatch;
#if false // Left out of the build: no code exists for w1_056 (only the w0 slot of this weapon has code; see README).
/// <summary>
/// Maps each routine's address to its method for runtime dispatch. Every key must fall inside Base
/// to Base + Size, a range of 0x3000 bytes. Example: the first key sits 4192 bytes above Base.
/// </summary>
public sealed class W1_056DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay {
    public string Name { get => "w1_056"; }
    public int LbaStart { get => 27604; }
    public uint Base { get => 2149044224u; }
    public uint Size { get => 12288u; }
    public System.Collections.Generic.IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } = new System.Collections.Generic.Dictionary<uint, System.Action<CpuContext, IMemory>>() {
        [2149048416u] = SoTN_w1_056.DestroyEntity_w1_056,
        [2149048524u] = SoTN_w1_056.LoadWeaponPalette_w1_056,
        [2149048676u] = SoTN_w1_056.SetSpriteBank1_w1_056,
        [2149048716u] = SoTN_w1_056.SetSpriteBank2_w1_056,
        [2149048756u] = SoTN_w1_056.SetWeaponAnimation_w1_056,
        [2149048796u] = SoTN_w1_056.DecelerateX_w1_056,
        [2149048868u] = SoTN_w1_056.DecelerateY_w1_056,
        [2149048940u] = SoTN_w1_056.SetSpeedX_w1_056,
        [2149048980u] = SoTN_w1_056.DestroyEntityWeapon_w1_056,
        [2149049092u] = SoTN_w1_056.SetWeaponProperties_w1_056,
        [2149049344u] = SoTN_w1_056.EntityWeaponAttack_w1_056,
        [2149050776u] = SoTN_w1_056.func_ptr_80170004_w1_056,
        [2149052496u] = SoTN_w1_056.func_ptr_80170008_w1_056,
        [2149052504u] = SoTN_w1_056.func_ptr_8017000C_w1_056,
        [2149052512u] = SoTN_w1_056.func_ptr_80170010_w1_056,
        [2149052520u] = SoTN_w1_056.func_ptr_80170014_w1_056,
        [2149052528u] = SoTN_w1_056.GetWeaponId_w1_056,
        [2149052536u] = SoTN_w1_056.EntityWeaponShieldSpell_w1_056,
        [2149052544u] = SoTN_w1_056.func_ptr_80170024_w1_056,
        [2149052552u] = SoTN_w1_056.func_ptr_80170028_w1_056,
        [2149052560u] = SoTN_w1_056.WeaponUnused2C_w1_056,
        [2149052568u] = SoTN_w1_056.WeaponUnused30_w1_056,
        [2149052576u] = SoTN_w1_056.WeaponUnused34_w1_056,
        [2149052584u] = SoTN_w1_056.WeaponUnused38_w1_056,
        [2149052592u] = SoTN_w1_056.WeaponUnused3C_w1_056,
    };
}
#endif
/// <summary>
/// Arguments arrive in A0 to A2 and results return in V0. Each routine keeps its stack frame in
/// emulated memory at SP, and RA is saved there because each dispatched call overwrites it.
/// </summary>
public static class SoTN_w1_057 {
    /// <summary>
    /// Any callback must run before the clear, because the clear zeroes the +0x64 word it passes
    /// and the +0x34 bit that selects it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void DestroyEntity_w1_057(CpuContext c, IMemory m) {
		var M = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        M.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        M.WriteU32(c.SP + 0x14u, c.RA);
        c.V0 = M.ReadU32(c.S0 + 0x34u);
        c.V1 = 0x800000u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0x0u) {
            c.V0 = 0x80040000u;
            c.V0 = M.ReadU32(c.V0 - 0x384Cu);
            c.A0 = M.ReadU32(c.S0 + 0x64u);
            // RA is set to the return address the callee expects before dispatching through a
            // pointer read from memory.
            c.RA = 0x8017E0ECu;
            Dispatcher.Call(c, m, c.V0);
        }
        // Clears 47 words, 0xBC bytes, starting at the object. The count check comes after the
        // store, so exactly 47 stores happen.
        c.A0 = c.S0;
        c.A1 = 0x2Fu;
        c.V1 = 0x0u;
        while (true) {
            Interrupts.Poll(c, m);
            M.WriteU32(c.A0, 0x0u);
            c.V1 = c.V1 + 0x1u;
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0x0u) break;
            c.A0 = c.A0 + 0x4u;
        }
        c.A0 = c.A0 + 0x4u;
        c.RA = M.ReadU32(c.SP + 0x14u);
        c.S0 = M.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }
    /// <summary>
    /// A0 indexes a word table of source pointers. A zero entry means nothing is copied and nothing
    /// is uploaded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void LoadWeaponPalette_w1_057(CpuContext c, IMemory m) {
		var M = (PSMemory)m;
        c.SP = c.SP - 0x20u;
        c.V1 = 0x80180000u;
        c.V1 = M.ReadU32(c.V1 - 0x1F50u);
        c.A0 = c.A0 << 2;
        M.WriteU32(c.SP + 0x18u, c.RA);
        c.At = 0x80180000u;
        c.At = c.At + c.A0;
        c.A1 = M.ReadU32(c.At - 0x1F54u);
        // The destination offset is the flag word times 0x300. Example: flag 1 gives 3 << 8 =
        // 0x300 bytes, which is one block of 0x180 halfwords.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 0x80070000u;
        c.V1 = c.V1 - 0x1234u;
        if (c.A1 == 0x0u) {
            c.V1 = c.V0 + c.V1;
        } else {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0x0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = M.ReadU16(c.A1 + 0x0u);
                c.A1 = c.A1 + 0x2u;
                c.A0 = c.A0 + 0x1u;
                M.WriteU16(c.V1 + 0x0u, (ushort)c.V0);
                c.V0 = ((int)c.A0 < 0x180) ? 1u : 0u;
                if (c.V0 == 0x0u) break;
                c.V1 = c.V1 + 0x2u;
            }
            c.V1 = c.V1 + 0x2u;
            // The area handed to LoadImage is x 0, y 0xF1, width 0x100 and height 3. That is 768
            // halfwords, so it covers two 0x300-byte blocks. The source is the buffer base, not
            // the block just written, so both blocks are uploaded on every call.
            c.V0 = 0x100u;
            M.WriteU16(c.SP + 0x14u, (ushort)c.V0);
            c.V0 = 0x3u;
            M.WriteU16(c.SP + 0x16u, (ushort)c.V0);
            c.V0 = 0xF1u;
            c.A0 = c.SP + 0x10u;
            c.A1 = 0x80070000u;
            c.A1 = c.A1 - 0x1234u;
            M.WriteU16(c.SP + 0x10u, (ushort)0);
            M.WriteU16(c.SP + 0x12u, (ushort)c.V0);
            c.RA = 0x8017E1A8u;
            SoTN_main.LoadImage(c, m);
        }
        c.RA = M.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 0x20u;
    }
    /// <summary>
    /// Any nonzero flag word at 0x80180000 - 0x1F50 moves the store 8 bytes further on, to +0x48
    /// instead of +0x40.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void SetSpriteBank1_w1_057(CpuContext c, IMemory m) {
		var M = (PSMemory)m;
        c.V1 = 0x80040000u;
        c.V1 = M.ReadU32(c.V1 - 0x3878u);
        c.V0 = 0x80180000u;
        c.V0 = M.ReadU32(c.V0 - 0x1F50u);
        if (c.V0 == 0x0u) {
            c.V1 = c.V1 + 0x40u;
        } else {
            c.V1 = c.V1 + 0x40u;
            c.V1 = c.V1 + 0x8u;
        }
        M.WriteU32(c.V1 + 0x0u, c.A0);
    }
    /// <summary>
    /// Same slot rule as SetSpriteBank1, with +0x44 or +0x4C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void SetSpriteBank2_w1_057(CpuContext c, IMemory m) {
		var M = (PSMemory)m;
        c.V1 = 0x80040000u;
        c.V1 = M.ReadU32(c.V1 - 0x3878u);
        c.V0 = 0x80180000u;
        c.V0 = M.ReadU32(c.V0 - 0x1F50u);
        if (c.V0 == 0x0u) {
            c.V1 = c.V1 + 0x44u;
        } else {
            c.V1 = c.V1 + 0x44u;
            c.V1 = c.V1 + 0x8u;
        }
        M.WriteU32(c.V1 + 0x0u, c.A0);
    }
    /// <summary>
    /// Every change of the byte at +0xAC also resets the halfwords at +0x50 and +0x52.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void SetWeaponAnimation_w1_057(CpuContext c, IMemory m) {
		var M = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = M.ReadU32(c.V0 - 0x3C48u);
        M.WriteU8(c.V0 + 0xACu, (byte)c.A0);
        c.V0 = 0x80070000u;
        c.V0 = M.ReadU32(c.V0 - 0x3C48u);
        M.WriteU16(c.V0 + 0x52u, (ushort)0);
        M.WriteU16(c.V0 + 0x50u, (ushort)0);
    }
    /// <summary>
    /// Moves the velocity at +0x8 toward zero by A0 without letting it cross zero. Example: -0x8000
    /// with A0 = 0x3000 gives -0x5000, while -0x2000 gives +0x1000, which is then overwritten with
    /// 0. A velocity of zero goes down the positive path and ends at 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void DecelerateX_w1_057(CpuContext c, IMemory m) {
		var M = (PSMemory)m;
        c.V1 = 0x80070000u;
        c.V1 = M.ReadU32(c.V1 - 0x3C48u);
        c.V0 = M.ReadU32(c.V1 + 0x8u);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                M.WriteU32(c.V1 + 0x8u, c.V0);
                return;
            }
            M.WriteU32(c.V1 + 0x8u, c.V0);
            M.WriteU32(c.V1 + 0x8u, 0x0u);
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            M.WriteU32(c.V1 + 0x8u, c.V0);
            return;
        }
        M.WriteU32(c.V1 + 0x8u, c.V0);
        M.WriteU32(c.V1 + 0x8u, 0x0u);
    }
    /// <summary>
    /// Same rule as DecelerateX, applied to the word at +0xC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void DecelerateY_w1_057(CpuContext c, IMemory m) {
		var M = (PSMemory)m;
        c.V1 = 0x80070000u;
        c.V1 = M.ReadU32(c.V1 - 0x3C48u);
        c.V0 = M.ReadU32(c.V1 + 0xCu);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                M.WriteU32(c.V1 + 0xCu, c.V0);
                return;
            }
            M.WriteU32(c.V1 + 0xCu, c.V0);
            M.WriteU32(c.V1 + 0xCu, 0x0u);
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            M.WriteU32(c.V1 + 0xCu, c.V0);
            return;
        }
        M.WriteU32(c.V1 + 0xCu, c.V0);
        M.WriteU32(c.V1 + 0xCu, 0x0u);
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void SetSpeedX_w1_057(CpuContext c, IMemory m) {
		var M = (PSMemory)m;
        c.A1 = 0x80070000u;
        c.A1 = M.ReadU32(c.A1 - 0x3C48u);
        c.V1 = M.ReadU16(c.A1 + 0x14u);
        c.V0 = 0x1u;
        // A value of 1 at +0x14 flips the sign by two's complement. Example: 0x18000 becomes
        // 0xFFFE8000.
        if (c.V1 == c.V0) {
            c.A0 = 0x0u - c.A0;
        }
        M.WriteU32(c.A1 + 0x8u, c.A0);
    }
    /// <summary>
    /// Argument 0 always destroys the object at 0x80073F98. Argument 1 does so only while the
    /// halfword at 0x80072F68 is nonzero, then clears that halfword, so a repeat call does nothing.
    /// Any other value does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void DestroyEntityWeapon_w1_057(CpuContext c, IMemory m) {
		var M = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        M.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        if (c.S0 != 0x0u) {
            M.WriteU32(c.SP + 0x14u, c.RA);
        } else {
            M.WriteU32(c.SP + 0x14u, c.RA);
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 0x3F98u;
            c.RA = 0x8017E30Cu;
            Dispatcher.Call(c, m, 0x8017E0B4u);
        }
        c.V0 = 0x1u;
        if (c.S0 == c.V0) {
            c.S0 = 0x80070000u;
            c.S0 = c.S0 + 0x2F68u;
            c.V0 = M.ReadU16(c.S0 + 0x0u);
            if (c.V0 != 0x0u) {
                c.A0 = 0x80070000u;
                c.A0 = c.A0 + 0x3F98u;
                c.RA = 0x8017E340u;
                Dispatcher.Call(c, m, 0x8017E0B4u);
                M.WriteU16(c.S0 + 0x0u, (ushort)0);
            }
        }
        c.RA = M.ReadU32(c.SP + 0x14u);
        c.S0 = M.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }
    /// <summary>
    /// A1 selects how much of the filled buffer is copied. A negative value or a value above 2
    /// copies nothing. 0 or 1 copies every field and then runs a second callback on the object. 2
    /// copies only +0x40.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void SetWeaponProperties_w1_057(CpuContext c, IMemory m) {
		var M = (PSMemory)m;
        c.SP = c.SP - 0x58u;
        M.WriteU32(c.SP + 0x48u, c.S0);
        c.S0 = c.A0;
        c.A0 = 0x80180000u;
        c.A0 = M.ReadU32(c.A0 - 0x1F50u);
        c.V0 = 0x80040000u;
        c.V0 = M.ReadU32(c.V0 - 0x3830u);
        M.WriteU32(c.SP + 0x4Cu, c.S1);
        c.S1 = c.A1;
        M.WriteU32(c.SP + 0x50u, c.RA);
        // The halfword at +0xAE is sign-extended before it is passed on, so values of 0x8000 and
        // above arrive as negative.
        c.A2 = M.ReadU16(c.S0 + 0xAEu);
        c.A2 = (uint)(short)c.A2;
        c.A1 = c.SP + 0x10u;
        c.RA = 0x8017E38Cu;
        Dispatcher.Call(c, m, c.V0);
        if ((int)c.S1 < 0) {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
            if (c.V0 != 0x0u) {
                c.V0 = 0x2u;
                c.V0 = M.ReadU16(c.SP + 0x18u);
                M.WriteU16(c.S0 + 0x40u, (ushort)c.V0);
                c.V0 = M.ReadU16(c.SP + 0x1Cu);
                M.WriteU16(c.S0 + 0x42u, (ushort)c.V0);
                c.V0 = M.ReadU16(c.SP + 0x38u);
                M.WriteU16(c.S0 + 0x3Cu, (ushort)c.V0);
                c.V0 = M.ReadU8(c.SP + 0x2Au);
                M.WriteU8(c.S0 + 0x49u, (byte)c.V0);
                c.V0 = M.ReadU16(c.SP + 0x36u);
                M.WriteU16(c.S0 + 0x58u, (ushort)c.V0);
                c.V0 = M.ReadU16(c.SP + 0x3Au);
                M.WriteU16(c.S0 + 0x6Au, (ushort)c.V0);
                c.V0 = M.ReadU16(c.SP + 0x40u);
                M.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                c.V0 = 0x80040000u;
                c.V0 = M.ReadU32(c.V0 - 0x37FCu);
                c.A0 = c.S0;
                c.RA = 0x8017E414u;
                Dispatcher.Call(c, m, c.V0);
            } else {
                c.V0 = 0x2u;
                if (c.S1 == c.V0) {
                    c.V0 = M.ReadU16(c.SP + 0x18u);
                    M.WriteU16(c.S0 + 0x40u, (ushort)c.V0);
                }
            }
        }
        // This runs after the copy, so in modes 0 and 1 the freshly copied +0x3C decides whether
        // +0x40 is forced to 0xFF.
        c.V1 = M.ReadU16(c.S0 + 0x3Cu);
        c.V0 = 0x4u;
        if (c.V1 != c.V0) {
            c.V0 = 0xFFu;
        } else {
            c.V0 = 0xFFu;
            M.WriteU16(c.S0 + 0x40u, (ushort)c.V0);
        }
        c.RA = M.ReadU32(c.SP + 0x50u);
        c.S1 = M.ReadU32(c.SP + 0x4Cu);
        c.S0 = M.ReadU32(c.SP + 0x48u);
        c.SP = c.SP + 0x58u;
    }
    /// <summary>
    /// Keeps the object alive only while the global byte at 0x80073484 lies in the window that
    /// starts at entry byte +0xC and is 7 wide, and the halfword at 0x80072F66 is nonzero. If the
    /// pointer call at the end returns a negative value, or any check fails, the object is passed
    /// to the routine at 0x8017E0B4 instead. Example: entry +0xC = 10 keeps it for values 10
    /// through 16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityWeaponAttack_w1_057(CpuContext c, IMemory m) {
		var M = (PSMemory)m;
        bool keepAlive = false;
        c.V0 = 0x80070000u;
        c.V0 = M.ReadU32(c.V0 + 0x33D8u);
        c.SP = c.SP - 0x20u;
        M.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        M.WriteU32(c.SP + 0x18u, c.RA);
        M.WriteU32(c.SP + 0x14u, c.S1);
        M.WriteU32(c.S0 + 0x0u, c.V0);
        c.V0 = 0x80070000u;
        c.V0 = M.ReadU32(c.V0 + 0x33DCu);
        M.WriteU32(c.S0 + 0x4u, c.V0);
        c.V0 = M.ReadU16(c.S0 + 0x30u);
        c.V1 = 0x80070000u;
        c.V1 = M.ReadU16(c.V1 + 0x33ECu);
        // Bits 8 to 14 of +0x30 pick a 16-byte entry; the low four bits are ignored. Example:
        // 0x0230 >> 4 = 0x23, & 0x7F0 = 0x20, which is entry 2.
        c.V0 = c.V0 >> 4;
        c.V0 = c.V0 & 0x7F0u;
        M.WriteU16(c.S0 + 0x14u, (ushort)c.V1);
        c.V1 = 0x80180000u;
        c.V1 = c.V1 - 0x1F94u;
        c.S1 = c.V0 + c.V1;
        c.A0 = 0x80070000u;
        c.A0 = M.ReadU8(c.A0 + 0x3484u);
        c.V1 = M.ReadU8(c.S1 + 0xCu);
        c.V0 = (c.A0 < c.V1) ? 1u : 0u;
        if (c.V0 != 0x0u) {
            c.V0 = c.V1 + 0x7u;
        } else {
            c.V0 = c.V1 + 0x7u;
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0x0u) {
                c.V0 = 0x80070000u;
                c.V0 = M.ReadU16(c.V0 + 0x2F66u);
                if (c.V0 != 0x0u) {
                    c.V0 = M.ReadU16(c.S0 + 0x2Cu);
                    // +0x2C works as a run-once guard: setup happens only while it is zero, and it
                    // is incremented at the end of the block.
                    if (c.V0 == 0x0u) {
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 - 0x2FC0u;
                        c.RA = 0x8017E504u;
                        Dispatcher.Call(c, m, 0x8017E1B8u);
                        c.V1 = 0x80180000u;
                        c.V1 = M.ReadU32(c.V1 - 0x1F50u);
                        c.V0 = 0xFFFF8010u;
                        M.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
                        c.V0 = 0x110u;
                        M.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                        c.V0 = 0x64u;
                        // With the flag nonzero the results are +0x54 = 0x8012, +0x5A = 0x66 and
                        // +0x16 = 0x128, before the entry's +0x8 halfword is added.
                        if (c.V1 == 0x0u) {
                            M.WriteU16(c.S0 + 0x5Au, (ushort)c.V0);
                        } else {
                            M.WriteU16(c.S0 + 0x5Au, (ushort)c.V0);
                            c.V0 = M.ReadU16(c.S0 + 0x54u);
                            c.V1 = M.ReadU16(c.S0 + 0x5Au);
                            c.V0 = c.V0 + 0x2u;
                            M.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
                            c.V0 = M.ReadU16(c.S0 + 0x16u);
                            c.V1 = c.V1 + 0x2u;
                            M.WriteU16(c.S0 + 0x5Au, (ushort)c.V1);
                            c.V0 = c.V0 + 0x18u;
                            M.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                        }
                        c.A0 = c.S0;
                        c.A1 = 0x0u;
                        c.V1 = M.ReadU16(c.S0 + 0x16u);
                        c.A2 = M.ReadU16(c.S1 + 0x8u);
                        c.V0 = 0x60000u;
                        M.WriteU32(c.S0 + 0x34u, c.V0);
                        c.V1 = c.V1 + c.A2;
                        M.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
                        c.V0 = 0x80070000u;
                        c.V0 = M.ReadU16(c.V0 + 0x33FCu);
                        c.V1 = 0x30u;
                        M.WriteU8(c.S0 + 0x18u, (byte)c.V1);
                        c.V0 = c.V0 - 0x2u;
                        M.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                        c.RA = 0x8017E588u;
                        Dispatcher.Call(c, m, 0x8017E358u);
                        c.V0 = M.ReadU16(c.S0 + 0x2Cu);
                        c.V0 = c.V0 + 0x1u;
                        M.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                    }
                    c.V0 = 0x80070000u;
                    c.V0 = M.ReadU8(c.V0 + 0x3484u);
                    c.V1 = M.ReadU8(c.S1 + 0xCu);
                    c.V0 = c.V0 - c.V1;
                    // Frame within the window, always 0 to 6 here because both bounds were checked
                    // above.
                    M.WriteU8(c.S0 + 0xACu, (byte)c.V0);
                    c.V1 = 0x80070000u;
                    c.V1 = M.ReadU16(c.V1 + 0x342Au);
                    c.V1 = (uint)(short)c.V1;
                    c.V0 = 0x1u;
                    // The extra callback runs only when the halfword at 0x8007342A is exactly 1
                    // and the halfword at 0x80073428 equals entry byte +0xD.
                    if (c.V1 == c.V0) {
                        c.V1 = 0x80070000u;
                        c.V1 = M.ReadU16(c.V1 + 0x3428u);
                        c.V0 = M.ReadU8(c.S1 + 0xDu);
                        if (c.V1 == c.V0) {
                            c.A0 = M.ReadU16(c.S1 + 0xAu);
                            c.V0 = 0x80040000u;
                            c.V0 = M.ReadU32(c.V0 - 0x3824u);
                            c.RA = 0x8017E5F4u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    c.A0 = M.ReadU32(c.S1 + 0x4u);
                    c.A1 = M.ReadU32(c.S1 + 0x0u);
                    c.V0 = 0x80040000u;
                    c.V0 = M.ReadU32(c.V0 - 0x37ECu);
                    c.RA = 0x8017E610u;
                    Dispatcher.Call(c, m, c.V0);
                    keepAlive = (int)c.V0 >= 0;
                }
            }
        }
        // Refreshes three fields from globals on every call that survives.
        if (keepAlive) {
            c.V0 = 0x80070000u;
            c.V0 = M.ReadU8(c.V0 + 0x33F1u);
            M.WriteU8(c.S0 + 0x19u, (byte)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = M.ReadU16(c.V0 + 0x33F4u);
            M.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = M.ReadU16(c.V0 + 0x33FAu);
            M.WriteU16(c.S0 + 0x22u, (ushort)c.V0);
        } else {
            c.A0 = c.S0;
            c.RA = 0x8017E620u;
            Dispatcher.Call(c, m, 0x8017E0B4u);
        }
        c.RA = M.ReadU32(c.SP + 0x18u);
        c.S1 = M.ReadU32(c.SP + 0x14u);
        c.S0 = M.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170004_w1_057(CpuContext c, IMemory m) {
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170008_w1_057(CpuContext c, IMemory m) {
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_8017000C_w1_057(CpuContext c, IMemory m) {
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170010_w1_057(CpuContext c, IMemory m) {
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170014_w1_057(CpuContext c, IMemory m) {
    }
    /// <summary>
    /// Always returns 0 in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void GetWeaponId_w1_057(CpuContext c, IMemory m) {
        c.V0 = 0x0u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityWeaponShieldSpell_w1_057(CpuContext c, IMemory m) {
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170024_w1_057(CpuContext c, IMemory m) {
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170028_w1_057(CpuContext c, IMemory m) {
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused2C_w1_057(CpuContext c, IMemory m) {
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused30_w1_057(CpuContext c, IMemory m) {
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused34_w1_057(CpuContext c, IMemory m) {
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused38_w1_057(CpuContext c, IMemory m) {
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused3C_w1_057(CpuContext c, IMemory m) {
    }
}
