/*
 * Counts down a set of timers and then runs per-frame work over a fixed table of 192 entity slots,
 * each 0xBC bytes long, from 0x800762D8 up to 0x8007EFD8, calling each live slot's routine through
 * the dispatcher. Update_nz0_Impl first decrements 32 halfword timers and one word timer whose
 * expiry fires a stored callback. It then walks the slots, applying coordinate range checks,
 * destroy rules, a table-driven halfword step, a delay counter and a global gate before each call.
 * UpdateStageEntities_nz0 walks the same slots with only the halfword step and a single flag gate.
 * Before every slot call, both store the slot address at 0x8006C3B8 and pass it in A0.
 * HitDetection_nz0 lets a widescreen hook decide whether its implementation runs.
 */
namespace Recompiled;

public static partial class SoTN_nz0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Update_nz0_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // a0 is the concrete memory that every read and write below goes through; c.A0 is a
        // separate emulated register, not this variable.
        var a0 = (ZalriVel.Runtime.Memory.PSMemory)m;

        // Reserves 40 bytes of emulated stack and saves RA, S1 and S0 at +0x20, +0x1C and +0x18,
        // because the dispatched calls below may overwrite them; the end of the method restores
        // them from the same offsets.
        c.SP = c.SP - 40u;
        c.A0 = 0u;
        // A2 ends up as 0x801CB740, the base of 32 halfword timers; A1 = 0xFFFF is added to a
        // timer to subtract one modulo 0x10000.
        c.A2 = 0x801D0000u;
        c.A2 = c.A2 - 0x48C0u;
        c.A1 = 0xFFFFu;
        a0.WriteU32(c.SP + 0x20u, c.RA);
        a0.WriteU32(c.SP + 0x1Cu, c.S1);
        a0.WriteU32(c.SP + 0x18u, c.S0);
        c.V0 = c.A0 << 16;
        bool more;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Shifting the index left 16 and then arithmetically right 15 gives the sign-extended
            // index times two, the byte offset of timer i; e.g. i = 5 gives 10, address
            // 0x801CB74A.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = a0.ReadU16(c.V1 + 0x0u);
            /* Decrement frame timer */
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 + 1u;
            }
            else
            {
                // Only nonzero timers are decremented, so each stops at zero instead of wrapping
                // to 0xFFFF; e.g. 3 + 0xFFFF = 0x10002, stored as 2.
                c.V0 = c.A0 + 1u;
                c.V0 = a0.ReadU16(c.V1 + 0x0u);
                c.V0 = c.V0 + c.A1;
                a0.WriteU16(c.V1 + 0x0u, (ushort)c.V0);
                c.V0 = c.A0 + 1u;
            }
            c.A0 = c.V0;
            // The counter is compared as a signed 16-bit value, so the loop covers indices 0
            // through 31.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            more = c.V0 != 0u;
            c.V0 = c.A0 << 16;
        } while (more);
        // Word counter at 0x80097410: when it is already zero nothing is written. Otherwise it is
        // decremented, and on the step that reaches zero the function pointer at 0x8003C7B4 is
        // dispatched with the word at 0x80097414 as its A0 argument.
        c.V1 = 0x80090000u;
        c.V1 = c.V1 + 0x7410u;
        c.V0 = a0.ReadU32(c.V1 + 0x0u);
        if (c.V0 == 0u)
        {
            // V0 becomes 0xFFFFFFFF here but is never stored, so a zero counter stays zero.
            c.V0 = c.V0 - 1u;
        }
        else
        {
            c.V0 = c.V0 - 1u;
            a0.WriteU32(c.V1 + 0x0u, c.V0);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80090000u;
                c.A0 = a0.ReadU32(c.A0 + 0x7414u);
                c.V0 = 0x80040000u;
                c.V0 = a0.ReadU32(c.V0 - 0x384Cu);
                // RA is loaded with the return address the dispatched code sees, and
                // Dispatcher.Call takes the loaded word as its target.
                c.RA = 0x801B95A8u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); /* Call passed in target */
            }
        }
        // S1 walks slot bases in steps of 0xBC while below 0x8007EFD8, which is 0x8D00 bytes or
        // 192 slots. S0 = S1 + 0x48, so S0 - 0x20 is slot +0x28, S0 - 0x14 is slot +0x34, and so
        // on.
        c.S1 = 0x80070000u;
        c.S1 = c.S1 + 0x62D8u;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 - 0x1028u;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        c.S0 = c.S1 + 0x48u;
        if (c.V0 != 0u)
        {
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Slots whose word at +0x28 is zero are skipped entirely; that word is the routine
                // dispatched at the end.
                c.V0 = a0.ReadU32(c.S0 - 0x20u);
                if (c.V0 != 0u)
                {
                    bool run = true;
                    c.V0 = a0.ReadU16(c.S0 - 0x1Cu);
                    // When the halfword at +0x2C is zero, every filter is bypassed and the slot is
                    // dispatched directly.
                    if (c.V0 != 0u)
                    {
                        bool destroy;
                        // A1 keeps the flag word at +0x34 as read now; later bit tests use this
                        // copy even after the low nibble is decremented in memory.
                        c.A1 = a0.ReadU32(c.S0 - 0x14u);
                        // When bit 31 is clear the range tests are skipped; V0 is preloaded with
                        // mask 0x02000000 for the bit-25 test that follows.
                        if ((int)c.A1 >= 0)
                        {
                            c.V0 = 0x02000000u;
                            destroy = false;
                        }
                        else
                        {
                            bool wide;
                            c.V0 = 0x02000000u;
                            c.V0 = 0x40000000u;
                            // Bit 30 picks the box: set gives the narrow one, clear the wide one,
                            // both applied to the halfwords at +0x02 and +0x06.
                            c.V0 = c.A1 & c.V0;
                            c.A0 = a0.ReadU16(c.S0 - 0x46u);
                            c.V1 = a0.ReadU16(c.S0 - 0x42u);
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.A0 + 0x40u;
                                wide = true;
                                destroy = false;
                            }
                            else
                            {
                                wide = false;
                                c.V0 = c.A0 + 0x40u;
                                c.V0 = c.V0 & 0xFFFFu;
                                // Adding 0x40 and masking lets one unsigned compare test a signed
                                // range: +0x02 passes from -64 to 320, e.g. 0xFFC0 + 0x40 masks to
                                // 0 and passes, while 321 gives 0x181 and fails.
                                c.V0 = (uint)(c.V0 < 0x181u ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.V1 + 0x40u;
                                    destroy = true;
                                }
                                else
                                {
                                    c.V0 = c.V1 + 0x40u;
                                    c.V0 = c.V0 & 0xFFFFu;
                                    // In the narrow box, +0x06 must lie from -64 to 288; failing
                                    // either axis marks the slot for destruction.
                                    c.V0 = (uint)(c.V0 < 0x161u ? 1 : 0);
                                    destroy = c.V0 == 0u;
                                    c.V0 = 0x02000000u;
                                }
                            }
                            if (wide)
                            {
                                c.V0 = c.A0 + 0x80u;
                                c.V0 = c.V0 & 0xFFFFu;
                                // In the wide box, +0x02 must lie from -128 to 384.
                                c.V0 = (uint)(c.V0 < 0x201u ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.V1 + 0x80u;
                                    destroy = true;
                                }
                                else
                                {
                                    c.V0 = c.V1 + 0x80u;
                                    c.V0 = c.V0 & 0xFFFFu;
                                    // In the wide box, +0x06 must lie from -128 to 352.
                                    c.V0 = (uint)(c.V0 < 0x1E1u ? 1 : 0);
                                    destroy = c.V0 == 0u;
                                    c.V0 = 0x02000000u;
                                }
                            }
                        }
                        if (!destroy)
                        {
                            // Bit 25 adds another destroy rule: the signed 16-bit sum of +0x06 and
                            // the halfword at 0x80073092 must not exceed the halfword at
                            // 0x800730A8 times 256 plus 128; e.g. a limit of 2 gives 640, so a sum
                            // of 641 destroys the slot.
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.A1 & 15u;
                            }
                            else
                            {
                                c.V0 = c.A1 & 15u;
                                c.V0 = a0.ReadU16(c.S0 - 0x42u);
                                c.A0 = 0x80070000u;
                                c.A0 = a0.ReadU16(c.A0 + 0x3092u);
                                c.V1 = 0x80070000u;
                                c.V1 = a0.ReadU16(c.V1 + 0x30A8u);
                                c.V0 = c.V0 + c.A0;
                                c.V1 = c.V1 << 8;
                                c.V1 = c.V1 + 0x80u;
                                c.V0 = c.V0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V1 = c.V1 << 16;
                                c.V1 = (uint)((int)c.V1 >> 16);
                                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                // V0 is set to the flags' low nibble on both paths, so the
                                // countdown test below sees it either way.
                                c.V0 = c.A1 & 15u;
                                destroy = c.V1 != 0u;
                            }
                        }
                        if (destroy)
                        {
                            // A destroyed slot is passed to DestroyEntity_nz0 with its address in
                            // A0 and is not dispatched on this pass.
                            c.A0 = c.S1;
                            c.RA = 0x801B96A8u;
                            DestroyEntity_nz0(c, m);
                            run = false;
                        }
                        else
                        {
                            // A nonzero low nibble counts down. The halfword in the table at
                            // 0x80181574 indexed by (byte +0x49 * 2 + flag bit 0) is written to
                            // +0x16; e.g. byte 3 with bit 0 set gives index 7, offset 14, address
                            // 0x80181582.
                            if (c.V0 == 0u)
                            {
                                c.V1 = c.A1 & 1u;
                            }
                            else
                            {
                                c.V1 = c.A1 & 1u;
                                c.V0 = a0.ReadU8(c.S0 + 0x1u);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V1 = a0.ReadU32(c.S0 - 0x14u);
                                c.At = 0x80180000u;
                                c.At = c.At + c.V0;
                                c.V0 = a0.ReadU16(c.At + 0x1574u);
                                // Decrementing the whole word changes only the low nibble because
                                // that nibble was nonzero, so no borrow reaches the flag bits.
                                c.V1 = c.V1 - 1u;
                                a0.WriteU32(c.S0 - 0x14u, c.V1);
                                c.V1 = c.V1 & 15u;
                                a0.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
                                // When the nibble reaches zero, +0x16 takes the halfword saved at
                                // +0x6A instead, and +0x6A is cleared.
                                if (c.V1 == 0u)
                                {
                                    c.V0 = a0.ReadU16(c.S0 + 0x22u);
                                    a0.WriteU16(c.S0 + 0x22u, (ushort)0);
                                    a0.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
                                }
                            }
                            // Bit 29 set with bit 28 clear rechecks the narrow box; a slot outside
                            // it is skipped on this pass but not destroyed.
                            c.V0 = 0x20000000u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u)
                            {
                                c.V0 = 0x10000000u;
                            }
                            else
                            {
                                c.V0 = 0x10000000u;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = a0.ReadU16(c.S0 - 0x46u);
                                    c.V0 = c.V0 + 0x40u;
                                    c.V0 = c.V0 & 0xFFFFu;
                                    c.V0 = (uint)(c.V0 < 0x181u ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        run = false;
                                    }
                                    else
                                    {
                                        c.V0 = a0.ReadU16(c.S0 - 0x42u);
                                        c.V0 = c.V0 + 0x40u;
                                        c.V0 = c.V0 & 0xFFFFu;
                                        c.V0 = (uint)(c.V0 < 0x161u ? 1 : 0);
                                        if (c.V0 == 0u)
                                        {
                                            run = false;
                                        }
                                    }
                                }
                            }
                            if (run)
                            {
                                // The halfword at +0x58 is a signed countdown: while it is nonzero
                                // it is decremented each pass, and the slot is skipped unless flag
                                // bit 20 (0x100000) is set.
                                c.V0 = (uint)(short)a0.ReadU16(c.S0 + 0x10u);
                                if (c.V0 == 0u)
                                {
                                    c.V1 = c.V0;
                                }
                                else
                                {
                                    c.V1 = c.V0;
                                    c.V0 = c.V1 - 1u;
                                    a0.WriteU16(c.S0 + 0x10u, (ushort)c.V0);
                                    c.V0 = 0x100000u;
                                    c.V0 = c.A1 & c.V0;
                                    if (c.V0 == 0u)
                                    {
                                        run = false;
                                    }
                                }
                            }
                            if (run)
                            {
                                // While the word at 0x800973FC is nonzero, a slot runs only if
                                // flag bit 8 or 13 (0x2100) is set, or if bit 9 (0x200) is set and
                                // the low two bits of the word at 0x8003C8C4 are zero.
                                c.V0 = 0x80090000u;
                                c.V0 = a0.ReadU32(c.V0 + 0x73FCu);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.A1 & 0x2100u;
                                }
                                else
                                {
                                    c.V0 = c.A1 & 0x2100u;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = c.A1 & 0x200u;
                                    }
                                    else
                                    {
                                        // 0x200 is not part of 0x2100, so this test is reached
                                        // only when bits 8 and 13 are both clear.
                                        c.V0 = c.A1 & 0x200u;
                                        if (c.V0 == 0u)
                                        {
                                            run = false;
                                        }
                                        else
                                        {
                                            c.V0 = 0x80040000u;
                                            c.V0 = a0.ReadU32(c.V0 - 0x373Cu);
                                            c.V0 = c.V0 & 3u;
                                            if (c.V0 != 0u)
                                            {
                                                run = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (run)
                    {
                        // The routine pointer is reread from +0x28, so the word currently held
                        // there is dispatched, and the slot address is published at 0x8006C3B8 and
                        // in A0 first.
                        c.V0 = a0.ReadU32(c.S0 - 0x20u);
                        c.At = 0x80070000u;
                        a0.WriteU32(c.At - 0x3C48u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 0x801B97C8u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); /* Call passed in target */
                        // After the routine returns, the halfword at +0x44 and the byte at +0x48
                        // are cleared.
                        a0.WriteU16(c.S0 - 0x04u, (ushort)0);
                        a0.WriteU8(c.S0 + 0x0u, (byte)0);
                    }
                }
                // Both cursors advance by the slot size, so S0 always stays 0x48 past S1.
                c.S1 = c.S1 + 0xBCu;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 - 0x1028u;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                c.S0 = c.S0 + 0xBCu;
            } while (c.V0 != 0u);
        }
        // Restores RA, S1 and S0 from the prologue offsets and releases the 40-byte frame.
        c.RA = a0.ReadU32(c.SP + 0x20u);
        c.S1 = a0.ReadU32(c.SP + 0x1Cu);
        c.S0 = a0.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Walks the same 192 slots as Update_nz0_Impl with fewer rules: there are no timers, range
    /// tests, destroys, delay counter or global gate, only the bit-16 gate and the table-driven
    /// halfword step.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateStageEntities_nz0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var a0 = (ZalriVel.Runtime.Memory.PSMemory)m;

        // The 32-byte frame saves S0, S1, S2 and RA, which are restored in the same layout at the
        // end.
        c.SP = c.SP - 32u;
        a0.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = 0x80070000u;
        c.S1 = c.S1 + 0x62D8u;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 - 0x1028u;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        a0.WriteU32(c.SP + 0x1Cu, c.RA);
        a0.WriteU32(c.SP + 0x18u, c.S2);
        a0.WriteU32(c.SP + 0x10u, c.S0);
        if (c.V0 != 0u)
        {
            // S2 holds the base of the 0x80181574 halfword table for the whole loop.
            c.S2 = 0x80180000u;
            c.S2 = c.S2 + 0x1574u;
            c.S0 = c.S1 + 0x48u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a0.ReadU32(c.S0 - 0x20u);
                if (c.V0 != 0u)
                {
                    bool run = true;
                    c.V0 = a0.ReadU16(c.S0 - 0x1Cu);
                    // With +0x2C nonzero, only slots whose flag bit 16 (0x10000) is set are
                    // stepped and dispatched; the others are skipped without being destroyed. With
                    // +0x2C zero, the slot runs unconditionally.
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x10000u;
                    }
                    else
                    {
                        c.V0 = 0x10000u;
                        c.V1 = a0.ReadU32(c.S0 - 0x14u);
                        c.V0 = c.V1 & c.V0;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.V1 & 15u;
                            run = false;
                        }
                        else
                        {
                            c.V0 = c.V1 & 15u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = a0.ReadU8(c.S0 + 0x1u);
                                // Bit 0 of the table index is read from the halfword at +0x34, the
                                // same address as the flag word; otherwise the step matches
                                // Update_nz0_Impl.
                                c.V1 = a0.ReadU16(c.S0 - 0x14u);
                                c.V0 = c.V0 << 1;
                                c.V1 = c.V1 & 1u;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.S2;
                                c.V1 = a0.ReadU32(c.S0 - 0x14u);
                                c.V0 = a0.ReadU16(c.V0 + 0x0u);
                                c.V1 = c.V1 - 1u;
                                a0.WriteU32(c.S0 - 0x14u, c.V1);
                                c.V1 = c.V1 & 15u;
                                a0.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
                                if (c.V1 == 0u)
                                {
                                    c.V0 = a0.ReadU16(c.S0 + 0x22u);
                                    a0.WriteU16(c.S0 + 0x22u, (ushort)0);
                                    a0.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
                                }
                            }
                        }
                    }
                    // Dispatch matches Update_nz0_Impl: the slot address is stored at 0x8006C3B8
                    // and passed in A0, and +0x44 and +0x48 are cleared after the call.
                    if (run)
                    {
                        c.V0 = a0.ReadU32(c.S0 - 0x20u);
                        c.At = 0x80070000u;
                        a0.WriteU32(c.At - 0x3C48u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 0x801B98CCu;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); /* Call passed in target */
                        a0.WriteU16(c.S0 - 0x04u, (ushort)0);
                        a0.WriteU8(c.S0 + 0x0u, (byte)0);
                    }
                }
                // Advances to the next 0xBC-byte slot, stopping before 0x8007EFD8.
                c.S1 = c.S1 + 0xBCu;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 - 0x1028u;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                c.S0 = c.S0 + 0xBCu;
            } while (c.V0 != 0u);
        }
        // Restores the saved registers and releases the 32-byte frame.
        c.RA = a0.ReadU32(c.SP + 0x1Cu);
        c.S2 = a0.ReadU32(c.SP + 0x18u);
        c.S1 = a0.ReadU32(c.SP + 0x14u);
        c.S0 = a0.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Puts WidescreenPatch.HitDetectionWide in front of HitDetection_nz0_Impl through PreHook.Run:
    /// when Run returns false the implementation is skipped, and otherwise it runs with the same
    /// context and memory.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void HitDetection_nz0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        if (!ZalriVel.Runtime.Context.PreHook.Run((System.Func<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory, bool>)WidescreenPatch.HitDetectionWide, c, m))
            return;
        HitDetection_nz0_Impl(c, m);
    }
}
