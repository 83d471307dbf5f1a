/*
 * Runs per-frame entity bookkeeping over emulated memory through a CpuContext register set that
 * follows MIPS register and stack conventions. RCEN_Update_Impl first counts down 32 halfword
 * counters and one word timer; when that timer reaches zero, it calls a function through the
 * Dispatcher. It then walks a fixed array of 188-byte slots. Along the way it destroys slots
 * outside a bounds window, steps animation countdowns, and calls each live slot's update function
 * unless flags or timers hold it back. RCEN_UpdateStageEntities walks the same array with only the
 * animation step and a single flag gate, and RCEN_HitDetection lets a PreHook veto the
 * hit-detection body.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_rcen
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RCEN_Update_Impl(CpuContext c, IMemory m)
        {
            // The cast gives the byte, halfword and word accessors used below; an IMemory that is
            // not a PSMemory throws InvalidCastException here.
            var mem = (PSMemory)m;
            // Reserves a 40-byte frame. RA, S1 and S0 are saved in it because the dispatched calls
            // and DestroyEntity_rcen may overwrite them, and they are restored just before
            // returning.
            c.SP = c.SP - 40u;
            c.A0 = 0u;
            // A2 ends up as the base of an array of 32 halfword counters, indexed by A0 starting
            // at 0.
            c.A2 = 2149253120u;
            c.A2 = c.A2 - 11372u;
            // Adding 65535 to a halfword and truncating on store acts as minus one: 5 + 65535 =
            // 65540, stored as 4.
            c.A1 = 65535u;
            mem.WriteU32(c.SP + 32u, c.RA);
            mem.WriteU32(c.SP + 28u, c.S1);
            mem.WriteU32(c.SP + 24u, c.S0);
            c.V0 = c.A0 << 16;
            while (true)
            {
                // Each loop iteration polls interrupts before doing its work.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Shifting left 16 and then arithmetically right 15 sign-extends A0's low halfword
                // and doubles it, giving the counter's byte offset (index 3 gives offset 6).
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V1 = c.V0 + c.A2;
                c.V0 = mem.ReadU16(c.V1);
                // Counters already at zero are left alone, so they never wrap to 65535.
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 + 1u;
                }
                else
                {
                    c.V0 = c.A0 + 1u;
                    c.V0 = mem.ReadU16(c.V1);
                    c.V0 = c.V0 + c.A1;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = c.A0 + 1u;
                }
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The index is compared as a signed 16-bit value, so indices 0 through 31 are
                // processed and the loop exits once A0 reaches 32.
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.A0 << 16;
            }
            c.V0 = c.A0 << 16;
            // A word timer where zero is left untouched; any other value drops by one per call.
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 29712u;
            c.V0 = mem.ReadU32(c.V1);
            if (c.V0 == 0u)
            {
                c.V0 = c.V0 - 1u;
            }
            else
            {
                c.V0 = c.V0 - 1u;
                if (c.V0 != 0u)
                {
                    mem.WriteU32(c.V1, c.V0);
                }
                else
                {
                    // On reaching zero, the timer is stored as zero. The word four bytes after it
                    // becomes A0, and the function pointer read from a fixed word is invoked
                    // through the Dispatcher.
                    mem.WriteU32(c.V1, c.V0);
                    c.A0 = 2148073472u;
                    c.A0 = mem.ReadU32(c.A0 + 29716u);
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14412u);
                    // RA is loaded before each call so the callee sees a return address, as the
                    // MIPS convention expects.
                    c.RA = 2149188928u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
            }
            // S1 walks slots from this start to the end address below in 188-byte steps; the
            // 36096-byte span holds 192 slots. S0 stays at S1 + 72, so S0 - 32 is slot offset 40.
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 25304u;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.S0 = c.S1 + 72u;
            }
            else
            {
                c.S0 = c.S1 + 72u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // A slot whose word at offset 40 is zero gets no processing and moves straight
                    // to the next slot.
                    c.V0 = mem.ReadU32(c.S0 - 32u);
                    if (c.V0 != 0u)
                    {
                        // When the halfword at offset 44 is zero, every check below is bypassed
                        // and the update function is called directly.
                        c.V0 = mem.ReadU16(c.S0 - 28u);
                        if (c.V0 != 0u)
                        {
                            // A1 holds the flag word at offset 52. Sign bit 31 turns on the bounds
                            // test, and bit 30 selects the narrower window.
                            c.A1 = mem.ReadU32(c.S0 - 20u);
                            if ((int)c.A1 >= 0)
                            {
                                c.V0 = 33554432u;
                            }
                            else
                            {
                                c.V0 = 33554432u;
                                c.V0 = 1073741824u;
                                c.V0 = c.A1 & c.V0;
                                c.A0 = mem.ReadU16(c.S0 - 70u);
                                c.V1 = mem.ReadU16(c.S0 - 66u);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.A0 + 64u;
                                }
                                else
                                {
                                    // Adding the margin and masking to 16 bits turns a signed
                                    // range into one unsigned test. With margin 64 and limit 385,
                                    // 0xFFC0 (-64) through 320 pass and 321 fails, so offset 2
                                    // must lie in -64..320 and offset 6 in -64..288.
                                    c.V0 = c.A0 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.V1 + 64u;
                                        goto Destroy;
                                    }
                                    c.V0 = c.V1 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = 33554432u;
                                        goto CheckFlags;
                                    }
                                    c.V0 = 33554432u;
                                    goto Destroy;
                                }
                                // Without bit 30 the window is wider: offset 2 must lie in
                                // -128..384 and offset 6 in -128..352, or the slot is destroyed.
                                c.V0 = c.A0 + 128u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 513u ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.V1 + 128u;
                                    goto Destroy;
                                }
                                c.V0 = c.V1 + 128u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 481u ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = 33554432u;
                                    goto Destroy;
                                }
                                c.V0 = 33554432u;
                            }
                        // Bit 25 adds a second destroy test: the sum of offset 6 and a global
                        // halfword, taken as signed 16 bits, must not exceed another global
                        // halfword times 256 plus 128. With that halfword at 1 the limit is 384,
                        // and a sum of 385 destroys the slot.
                        CheckFlags:
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.A1 & 15u;
                                goto Animate;
                            }
                            c.V0 = c.A1 & 15u;
                            c.V0 = mem.ReadU16(c.S0 - 66u);
                            c.A0 = 2147942400u;
                            c.A0 = mem.ReadU16(c.A0 + 12434u);
                            c.V1 = 2147942400u;
                            c.V1 = mem.ReadU16(c.V1 + 12456u);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 << 8;
                            c.V1 = c.V1 + 128u;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = c.V1 << 16;
                            c.V1 = (uint)((int)c.V1 >> 16);
                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                            if (c.V1 == 0u)
                            {
                                c.V0 = c.A1 & 15u;
                                goto Animate;
                            }
                            c.V0 = c.A1 & 15u;
                        // Destroyed slots never reach the update call. S1 is advanced here because
                        // the jump to CheckEnd bypasses the increment at NextEntity.
                        Destroy:
                            c.A0 = c.S1;
                            c.RA = 2149189184u;
                            DestroyEntity_rcen(c, m);
                            c.S1 = c.S1 + 188u;
                            goto CheckEnd;
                        // The flag word's low four bits form a countdown. While they are nonzero,
                        // a halfword picked from a table is written to offset 22. The index comes
                        // from the byte at offset 73 and flag bit 0: byte 3 with bit 0 set gives
                        // index 7, byte offset 14.
                        Animate:
                            if (c.V0 == 0u)
                            {
                                c.V1 = c.A1 & 1u;
                            }
                            else
                            {
                                c.V1 = c.A1 & 1u;
                                c.V0 = mem.ReadU8(c.S0 + 1u);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V1 = mem.ReadU32(c.S0 - 20u);
                                c.At = 2149056512u;
                                c.At = c.At + c.V0;
                                c.V0 = mem.ReadU16(c.At + 2700u);
                                // The nibble is nonzero at this point, so decrementing the whole
                                // word never borrows into the higher flag bits.
                                c.V1 = c.V1 - 1u;
                                mem.WriteU32(c.S0 - 20u, c.V1);
                                c.V1 = c.V1 & 15u;
                                if (c.V1 != 0u)
                                {
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                }
                                else
                                {
                                    // When the countdown reaches zero, the halfword saved at
                                    // offset 106 overwrites the table value at offset 22, and
                                    // offset 106 is cleared.
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 34u);
                                    mem.WriteU16(c.S0 + 34u, (ushort)0);
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                }
                            }
                            // With bit 29 set and bit 28 clear, a slot outside the narrower -64
                            // margin window keeps existing but is not updated this call.
                            c.V0 = 536870912u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u)
                            {
                                c.V0 = 268435456u;
                            }
                            else
                            {
                                c.V0 = 268435456u;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = mem.ReadU16(c.S0 - 70u);
                                    c.V0 = c.V0 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        goto NextEntity;
                                    }
                                    c.V0 = mem.ReadU16(c.S0 - 66u);
                                    c.V0 = c.V0 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        goto NextEntity;
                                    }
                                }
                            }
                            // A nonzero signed halfword at offset 88, negative included, drops by
                            // one per call. While it was nonzero, the update is skipped unless
                            // flag bit 20 is set.
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 16u);
                            if (c.V0 == 0u)
                            {
                                c.V1 = c.V0;
                            }
                            else
                            {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 1u;
                                mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
                                c.V0 = 1048576u;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0u)
                                {
                                    goto NextEntity;
                                }
                            }
                            // When this global word is nonzero, only slots with bit 8 or bit 13
                            // (mask 0x2100) update unconditionally. Others need bit 9 and a second
                            // global word whose low two bits are both zero.
                            c.V0 = 2148073472u;
                            c.V0 = mem.ReadU32(c.V0 + 29692u);
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.A1 & 8448u;
                            }
                            else
                            {
                                c.V0 = c.A1 & 8448u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = c.A1 & 512u;
                                }
                                else
                                {
                                    c.V0 = c.A1 & 512u;
                                    if (c.V0 == 0u)
                                    {
                                        goto NextEntity;
                                    }
                                    c.V0 = 2147745792u;
                                    c.V0 = mem.ReadU32(c.V0 - 14140u);
                                    c.V0 = c.V0 & 3u;
                                    if (c.V0 != 0u)
                                    {
                                        goto NextEntity;
                                    }
                                }
                            }
                        }
                        c.V0 = mem.ReadU32(c.S0 - 32u);
                        c.At = 2147942400u;
                        // The slot address is both stored in a global word and passed in A0 before
                        // the update function is dispatched.
                        mem.WriteU32(c.At - 15432u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 2149189472u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // After the update returns, the halfword at offset 68 and the byte at
                        // offset 72 are cleared.
                        mem.WriteU16(c.S0 - 4u, (ushort)0);
                        mem.WriteU8(c.S0, (byte)0);
                    }
                NextEntity:
                    c.S1 = c.S1 + 188u;
                CheckEnd:
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 4136u;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    // S0 advances with S1 so its fixed offsets keep addressing the current slot.
                    c.S0 = c.S0 + 188u;
                }
                c.S0 = c.S0 + 188u;
            }
            // Restores the caller's RA, S1, S0 and stack pointer saved in the prologue.
            c.RA = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RCEN_UpdateStageEntities(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Uses a 32-byte frame that also saves S2, because S2 holds the animation table base
            // for the whole loop.
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 25304u;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            mem.WriteU32(c.SP + 28u, c.RA);
            mem.WriteU32(c.SP + 24u, c.S2);
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.SP + 16u, c.S0);
            }
            else
            {
                mem.WriteU32(c.SP + 16u, c.S0);
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 2700u;
                c.S0 = c.S1 + 72u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.S0 - 32u);
                    if (c.V0 != 0u)
                    {
                        // As in RCEN_Update_Impl, a zero halfword at offset 44 calls the update
                        // directly. Otherwise the slot is updated only when flag bit 16 is set.
                        c.V0 = mem.ReadU16(c.S0 - 28u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 65536u;
                        }
                        else
                        {
                            c.V0 = 65536u;
                            c.V1 = mem.ReadU32(c.S0 - 20u);
                            c.V0 = c.V1 & c.V0;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.V1 & 15u;
                                goto NextEntity;
                            }
                            c.V0 = c.V1 & 15u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = mem.ReadU8(c.S0 + 1u);
                                // The table index here takes bit 0 from the halfword at offset 52,
                                // not the full word. The countdown and the restore from offset 106
                                // match RCEN_Update_Impl.
                                c.V1 = mem.ReadU16(c.S0 - 20u);
                                c.V0 = c.V0 << 1;
                                c.V1 = c.V1 & 1u;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.S2;
                                c.V1 = mem.ReadU32(c.S0 - 20u);
                                c.V0 = mem.ReadU16(c.V0);
                                c.V1 = c.V1 - 1u;
                                mem.WriteU32(c.S0 - 20u, c.V1);
                                c.V1 = c.V1 & 15u;
                                if (c.V1 != 0u)
                                {
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                }
                                else
                                {
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 34u);
                                    mem.WriteU16(c.S0 + 34u, (ushort)0);
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                }
                            }
                        }
                        // Same call sequence as RCEN_Update_Impl: publish the slot address, pass
                        // it in A0, dispatch, then clear offsets 68 and 72.
                        c.V0 = mem.ReadU32(c.S0 - 32u);
                        c.At = 2147942400u;
                        mem.WriteU32(c.At - 15432u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 2149189732u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        mem.WriteU16(c.S0 - 4u, (ushort)0);
                        mem.WriteU8(c.S0, (byte)0);
                    }
                NextEntity:
                    c.S1 = c.S1 + 188u;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 4136u;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 188u;
                }
                c.S0 = c.S0 + 188u;
            }
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RCEN_HitDetection(CpuContext c, IMemory m)
        {
            // PreHook.Run is given WidescreenPatch.HitDetectionWide. A false result returns at
            // once, so RCEN_HitDetection_Impl does not run for this call.
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m))
            {
                return;
            }
            RCEN_HitDetection_Impl(c, m);
        }
    }
}
