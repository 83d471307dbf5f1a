/*
 * Runs weapon-entity logic against a CpuContext register set and PSMemory. Arguments arrive in
 * A0–A2 and results leave in V0, and each routine that makes calls saves RA and the S registers it
 * uses in a frame carved from SP, restoring them before it returns. EntityWeaponAttack drives most
 * of the shared state: it fills an entity from globals and requests nodes whose index it stores at
 * entity+100, flagging that with bit 8388608 in entity+52. It moves those nodes on later calls and
 * hands the entity to the routine at 2149048076 when a global byte leaves a record's 7-step
 * window. DestroyEntity passes entity+100 to a function pointer when that bit is set, then zeroes
 * the entity. Several routines share the selector word at 2149056512−8440 and the entity pointer
 * at 2147942400−15432, and many calls go through pointers loaded at call time from around
 * 2147745792.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    /// <summary>
    /// Holds only static routines; every value they work on lives in the CpuContext and PSMemory
    /// passed in, so the class keeps nothing between calls.
    /// </summary>
    public static class SoTN_w1_054
    {
        /// <summary>
        /// Clears the entity whose address is in A0. S0 holds that address across the dispatched
        /// call, which is why S0 and RA are spilled to a 24-byte frame first and reloaded at the
        /// end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w1_054(CpuContext c, IMemory m)
        {
            // Every routine casts the IMemory to PSMemory on entry, so passing any other IMemory
            // implementation throws InvalidCastException before anything is written.
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0 + 0u;
            mem.WriteU32(c.SP + 20u, c.RA);
            // Bit 8388608 of the word at entity+52 is set by EntityWeaponAttack only after a
            // successful node request, so the release call below runs only for entities that hold
            // a node index at +100.
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                {
                    c.V0 = 2147745792u;
                    {
                        // The callee is whatever pointer sits at 2147745792−14412 when this runs,
                        // not a fixed routine; A0 carries the node index from entity+100.
                        c.V0 = mem.ReadU32(c.V0 - 14412u);
                        {
                            {
                                c.A0 = mem.ReadU32(c.S0 + 100u);
                                // RA is loaded with the return address the callee expects before
                                // each Dispatcher.Call; the same pattern precedes every call in
                                // this file.
                                c.RA = (uint)(2149048132u);
                                Dispatcher.Call(c, m, c.V0);
                            }
                        }
                    }
                }
            }
            // Zeroes 47 consecutive words from the entity address, 188 bytes in all. The release
            // call must come first, because this wipes entity+52 and entity+100, which that call
            // reads.
            c.A0 = c.S0 + 0u;
            c.A1 = 47u;
            c.V1 = 0u;
            // The write happens before the test, and V1 counts 1 to 47, so exactly 47 words are
            // cleared; the loop ends once V1 is no longer below A1.
            while (true)
            {
                // Interrupt point: poll for safe points usually at backward branches or calls.
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A0, 0u);
                c.V1 = c.V1 + 1u;
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A0 = c.A0 + 4u;
            }
            c.A0 = c.A0 + 4u;
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Copies a 384-halfword table, chosen by A0, into one slot of a buffer at 2147942400−4660.
        /// It then calls SoTN_main.LoadImage with a small stack record and the buffer base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w1_054(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 32-byte frame holds RA at SP+24 and the four halfwords passed to LoadImage at
            // SP+16..SP+22.
            c.SP = c.SP - 32u;
            {
                c.V1 = 2149056512u;
                {
                    // The global word at 2149056512−8440 picks the slot. The same word selects the
                    // +8 field offset in SetSpriteBank1/2 and is the first argument of the lookup
                    // in SetWeaponProperties.
                    c.V1 = mem.ReadU32(c.V1 - 8440u);
                    {
                        {
                            // A0 is scaled by 4 to index a table of word pointers. For example,
                            // A0=3 reads the entry at 2149056512−8444+12.
                            c.A0 = c.A0 << 2;
                            mem.WriteU32(c.SP + 24u, c.RA);
                            c.At = 2149056512u;
                            c.At = c.At + c.A0;
                            c.A1 = mem.ReadU32(c.At - 8444u);
                        }
                    }
                }
            }
            // The slot offset is selector×3×256, that is selector×768. Selector 1 starts writing
            // 768 bytes into the buffer, and 384 halfwords fill exactly 768 bytes.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 8;
            c.V1 = 2147942400u;
            c.V1 = c.V1 - 4660u;
            // A zero table entry means there is nothing to copy. The routine then returns without
            // writing the buffer or calling LoadImage.
            if (c.A1 == 0u)
            {
                c.V1 = c.V0 + c.V1;
            }
            else
            {
                c.V1 = c.V0 + c.V1;
                c.A0 = 0u;
                while (true)
                {
                    // Interrupt point: poll for safe points usually at backward branches or calls.
                    Interrupts.Poll(c, m);
                    // Source and destination are read and written 16 bits at a time. A0 is tested
                    // after it is incremented, so the loop ends right after the 384th write.
                    c.V0 = mem.ReadU16(c.A1 + 0u);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + 1u;
                    mem.WriteU16(c.V1 + 0u, (ushort)(ushort)c.V0);
                    c.V0 = ((int)c.A0 < (int)384) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V1 = c.V1 + 2u;
                }
                c.V1 = c.V1 + 2u;
                // Builds four halfwords at SP+16..SP+22 (0, 241, 256, 3 in that order) and passes
                // their address in A0.
                c.V0 = 256u;
                mem.WriteU16(c.SP + 20u, (ushort)(ushort)c.V0);
                c.V0 = 3u;
                mem.WriteU16(c.SP + 22u, (ushort)(ushort)c.V0);
                c.V0 = 241u;
                c.A0 = c.SP + 16u;
                // A1 gets the buffer base again rather than the slot just written, so the address
                // handed over is the same whichever selector was used.
                c.A1 = 2147942400u;
                c.A1 = c.A1 - 4660u;
                mem.WriteU16(c.SP + 16u, (ushort)((ushort)0));
                mem.WriteU16(c.SP + 18u, (ushort)(ushort)c.V0);
                c.RA = (uint)(2149048320u);
                SoTN_main.LoadImage(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Stores A0 into a word of the structure whose pointer is held at 2147745792−14456. It
        /// writes offset 64 when the selector word at 2149056512−8440 is zero and offset 72 when it
        /// is non-zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w1_054(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14456u);
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 - 8440u);
            if (c.V0 == 0u)
            {
                c.V1 = c.V1 + 64u;
            }
            else
            {
                c.V1 = c.V1 + 64u;
                c.V1 = c.V1 + 8u;
            }
            mem.WriteU32(c.V1 + 0u, c.A0);
        }

        /// <summary>
        /// Works like SetSpriteBank1 but from base offset 68, writing offset 68 or 76. The two
        /// routines never write each other's fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w1_054(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14456u);
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 - 8440u);
            if (c.V0 == 0u)
            {
                c.V1 = c.V1 + 68u;
            }
            else
            {
                c.V1 = c.V1 + 68u;
                c.V1 = c.V1 + 8u;
            }
            mem.WriteU32(c.V1 + 0u, c.A0);
        }

        /// <summary>
        /// Writes the low byte of A0 to +172 of the entity whose pointer is stored at
        /// 2147942400−15432, then zeroes its halfwords at +82 and +80.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w1_054(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147942400u;
            {
                c.V0 = mem.ReadU32(c.V0 - 15432u);
                {
                    mem.WriteU8(c.V0 + 172u, (byte)(byte)c.A0);
                }
            }
            // The pointer is loaded again rather than reused. Nothing in between changes it, so
            // both groups of writes hit the same entity.
            c.V0 = 2147942400u;
            {
                c.V0 = mem.ReadU32(c.V0 - 15432u);
                {
                    mem.WriteU16(c.V0 + 82u, (ushort)((ushort)0));
                    mem.WriteU16(c.V0 + 80u, (ushort)((ushort)0));
                }
            }
        }

        /// <summary>
        /// Moves the signed word at +8 of the entity at 2147942400−15432 toward zero by A0 and
        /// stops at zero instead of crossing it. With A0=3: −10 becomes −7, −2 becomes 1 and is
        /// replaced by 0, 5 becomes 2, and 0 becomes −3 and is replaced by 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w1_054(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.V0 = mem.ReadU32(c.V1 + 8u);
            // The sign of the stored value picks the direction: negative values are increased,
            // while zero and positive ones are decreased. A0 is used as a magnitude, so a negative
            // A0 moves the value away from zero.
            if ((int)c.V0 < (int)0)
            {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= (int)0)
                {
                    mem.WriteU32(c.V1 + 8u, c.V0);
                    return;
                }
                else
                {
                    // The overshooting sum is written and at once overwritten with 0, so the field
                    // never keeps a value of the opposite sign.
                    mem.WriteU32(c.V1 + 8u, c.V0);
                    mem.WriteU32(c.V1 + 8u, 0u);
                    return;
                }
            }
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= (int)0)
            {
                mem.WriteU32(c.V1 + 8u, c.V0);
                return;
            }
            else
            {
                mem.WriteU32(c.V1 + 8u, c.V0);
                mem.WriteU32(c.V1 + 8u, 0u);
                return;
            }
        }

        /// <summary>
        /// Applies the same clamp-to-zero step as DecelerateX to the word at entity+12 instead of
        /// +8. With A0=4, a value of 3 ends as 0 and a value of −9 ends as −5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w1_054(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.V0 = mem.ReadU32(c.V1 + 12u);
            if ((int)c.V0 < (int)0)
            {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= (int)0)
                {
                    mem.WriteU32(c.V1 + 12u, c.V0);
                    return;
                }
                else
                {
                    mem.WriteU32(c.V1 + 12u, c.V0);
                    mem.WriteU32(c.V1 + 12u, 0u);
                    return;
                }
            }
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= (int)0)
            {
                mem.WriteU32(c.V1 + 12u, c.V0);
                return;
            }
            else
            {
                mem.WriteU32(c.V1 + 12u, c.V0);
                mem.WriteU32(c.V1 + 12u, 0u);
                return;
            }
        }

        /// <summary>
        /// Stores A0 as the word at +8 of the entity at 2147942400−15432, negated when that
        /// entity's halfword at +20 equals exactly 1. For example, A0=20480 with +20 at 1 stores
        /// −20480, while +20 at 0 or 2 stores 20480.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w1_054(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A1 = 2147942400u;
            {
                c.A1 = mem.ReadU32(c.A1 - 15432u);
                {
                    c.V1 = mem.ReadU16(c.A1 + 20u);
                    {
                        c.V0 = 1u;
                        if (c.V1 == c.V0)
                        {
                            c.A0 = 0u - c.A0;
                        }
                    }
                }
            }
            mem.WriteU32(c.A1 + 8u, c.A0);
        }

        /// <summary>
        /// A0 is a mode. Mode 0 always calls the routine at 2149048076 with address
        /// 2147942400+16280. Mode 1 makes that call only when the halfword at 2147942400+12136 is
        /// non-zero, then clears it. Any other mode only saves and restores S0 and RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w1_054(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0 + 0u;
            // Both branches save RA into the frame, and only mode 0 calls here. S0 still holds 0
            // afterwards, so the mode-1 test below fails for it.
            if (c.S0 != 0u)
            {
                {
                    mem.WriteU32(c.SP + 20u, c.RA);
                }
            }
            else
            {
                mem.WriteU32(c.SP + 20u, c.RA);
                c.A0 = 2147942400u;
                {
                    c.A0 = c.A0 + 16280u;
                    c.RA = (uint)(2149048676u);
                    Dispatcher.Call(c, m, (uint)2149048076u);
                }
            }
            c.V0 = 1u;
            if (c.S0 == c.V0)
            {
                c.S0 = 2147942400u;
                {
                    c.S0 = c.S0 + 12136u;
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0u);
                        {
                            {
                                if (c.V0 != 0u)
                                {
                                    c.A0 = 2147942400u;
                                    {
                                        c.A0 = c.A0 + 16280u;
                                        c.RA = (uint)(2149048728u);
                                        Dispatcher.Call(c, m, (uint)2149048076u);
                                    }
                                    // The flag is cleared after the call, so further mode-1 calls
                                    // do nothing until something sets the flag again.
                                    mem.WriteU16(c.S0 + 0u, (ushort)((ushort)0));
                                }
                            }
                        }
                    }
                }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Fills a stack buffer at SP+16 through the function pointer at 2147745792−14384. A0 is
        /// the selector word, A1 the buffer address and A2 the sign-extended halfword at
        /// entity+174. It then copies parts of the buffer into the entity from A0 according to the
        /// mode in A1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w1_054(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 88u;
            {
                mem.WriteU32(c.SP + 72u, c.S0);
                // S0 keeps the entity and S1 the mode across the dispatched calls. The caller's
                // S0, S1 and RA are spilled to SP+72, +76 and +80 first.
                c.S0 = c.A0 + 0u;
                c.A0 = 2149056512u;
                {
                    c.A0 = mem.ReadU32(c.A0 - 8440u);
                    {
                        c.V0 = 2147745792u;
                        {
                            c.V0 = mem.ReadU32(c.V0 - 14384u);
                            {
                                mem.WriteU32(c.SP + 76u, c.S1);
                                c.S1 = c.A1 + 0u;
                                {
                                    mem.WriteU32(c.SP + 80u, c.RA);
                                    c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174u);
                                    c.A1 = c.SP + 16u;
                                    c.RA = (uint)(2149048804u);
                                    Dispatcher.Call(c, m, c.V0);
                                    // Mode dispatch, traced: negative modes copy nothing; 0 and 1
                                    // do the full copy plus a call; 2 copies only the value for
                                    // entity+64; 3 and above copy nothing. Every mode then reaches
                                    // the check at _label1.
                                    if ((int)c.S1 < (int)0)
                                    {
                                        c.V0 = ((int)c.S1 < (int)2) ? 1u : 0u;
                                    }
                                    else
                                    {
                                        c.V0 = ((int)c.S1 < (int)2) ? 1u : 0u;
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = 2u;
                                        }
                                        else
                                        {
                                            c.V0 = 2u;
                                            if (c.S1 != c.V0)
                                            {
                                                goto _label1;
                                            }
                                            else
                                            {
                                                goto _label0;
                                            }
                                        }
                                        {
                                            // Full copy for modes 0 and 1. Buffer halfwords at
                                            // SP+24, +28, +56, +54, +58 and +64 go to entity +64,
                                            // +66, +60, +88, +106 and +50, and the byte at SP+42
                                            // goes to entity+73.
                                            c.V0 = mem.ReadU16(c.SP + 24u);
                                            {
                                                {
                                                    mem.WriteU16(c.S0 + 64u, (ushort)(ushort)c.V0);
                                                    c.V0 = mem.ReadU16(c.SP + 28u);
                                                    {
                                                        {
                                                            mem.WriteU16(c.S0 + 66u, (ushort)(ushort)c.V0);
                                                            c.V0 = mem.ReadU16(c.SP + 56u);
                                                            {
                                                                {
                                                                    mem.WriteU16(c.S0 + 60u, (ushort)(ushort)c.V0);
                                                                    c.V0 = mem.ReadU8(c.SP + 42u);
                                                                    {
                                                                        {
                                                                            mem.WriteU8(c.S0 + 73u, (byte)(byte)c.V0);
                                                                            c.V0 = mem.ReadU16(c.SP + 54u);
                                                                            {
                                                                                {
                                                                                    mem.WriteU16(c.S0 + 88u, (ushort)(ushort)c.V0);
                                                                                    c.V0 = mem.ReadU16(c.SP + 58u);
                                                                                    {
                                                                                        {
                                                                                            mem.WriteU16(c.S0 + 106u, (ushort)(ushort)c.V0);
                                                                                            c.V0 = mem.ReadU16(c.SP + 64u);
                                                                                            {
                                                                                                {
                                                                                                    mem.WriteU16(c.S0 + 50u, (ushort)(ushort)c.V0);
                                                                                                    // The entity address is passed to the function
                                                                                                    // pointer at 2147745792−14332 only after every field
                                                                                                    // above is set, and only in modes 0 and 1.
                                                                                                    c.V0 = 2147745792u;
                                                                                                    {
                                                                                                        c.V0 = mem.ReadU32(c.V0 - 14332u);
                                                                                                        {
                                                                                                            {
                                                                                                                c.A0 = c.S0;
                                                                                                                c.RA = (uint)(2149048940u);
                                                                                                                Dispatcher.Call(c, m, c.V0);
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        goto _label1;
                                        // Mode 2 refreshes entity+64 from SP+24 alone and leaves
                                        // the other entity fields as they were.
                                        _label0:
                                        {
                                            c.V0 = mem.ReadU16(c.SP + 24u);
                                            {
                                                {
                                                    mem.WriteU16(c.S0 + 64u, (ushort)(ushort)c.V0);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        _label1:
                        {
                            // Runs for every mode. When entity+60 holds 4, entity+64 is forced to
                            // 255, overriding any copied value. In modes 0 and 1 the +60 tested is
                            // the one just copied; in other modes it is the older value.
                            c.V1 = mem.ReadU16(c.S0 + 60u);
                            {
                                c.V0 = 4u;
                                if (c.V1 != c.V0)
                                {
                                    c.V0 = 255u;
                                }
                                else
                                {
                                    c.V0 = 255u;
                                    mem.WriteU16(c.S0 + 64u, (ushort)((ushort)255));
                                }
                            }
                        }
                        c.RA = mem.ReadU32(c.SP + 80u);
                        c.S1 = mem.ReadU32(c.SP + 76u);
                        c.S0 = mem.ReadU32(c.SP + 72u);
                        c.SP = c.SP + 88u;
                    }
                }
            }
        }

        /// <summary>
        /// Updates an attack entity passed in A0 and kept in S2. It refreshes entity fields from
        /// globals, picks a 16-byte record, and acts only while the global byte t at
        /// 2147942400+13444 lies in that record's 7-value window. Outside the window, when the gate
        /// at +12134 is zero, or when the final check call returns negative, the entity goes to the
        /// routine at 2149048076.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w1_054(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 13272u);
            // The frame is 56 bytes. RA and S0–S7 are saved because the body keeps values in S
            // registers across rand() and dispatched calls, and every path leaves through _label7
            // to restore them.
            c.SP = c.SP - 56u;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0 + 0u;
            mem.WriteU32(c.SP + 48u, c.RA);
            mem.WriteU32(c.SP + 44u, c.S7);
            mem.WriteU32(c.SP + 40u, c.S6);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            // The entity's words at +0 and +4 and halfword at +20 are copied from globals on every
            // call. Later code reads halfwords at +2 and +6, which lie inside those words, and the
            // +20 halfword decides the sign of the node offsets.
            mem.WriteU32(c.S2 + 0u, c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 13276u);
            mem.WriteU32(c.S2 + 4u, c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13292u);
            mem.WriteU16(c.S2 + 20u, (ushort)(ushort)c.V0);
            // S7 is the low 7 bits of the byte at entity+49. It is forced to 2 when the signed
            // halfword at 2147942400+12054 is non-zero.
            c.V0 = mem.ReadU8(c.S2 + 49u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12054u);
            if (c.V1 == 0u)
            {
                c.S7 = c.V0 & 127u;
            }
            else
            {
                c.S7 = c.V0 & 127u;
                c.S7 = 2u;
            }
            // S3 points to a record at 2149056512−8508 plus S7×16, so S7=2 gives base+32. The
            // fields used are words at +0 and +4, halfwords at +8 and +10, and bytes at +12 and
            // +13.
            c.V0 = c.S7 << 4;
            c.V1 = 2149056512u;
            c.V1 = c.V1 - 8508u;
            c.S3 = c.V0 + c.V1;
            // With start s at record+12, the body runs only for t from s to s+6. For example, with
            // s=10, t=9 fails the unsigned test, t=17 fails the signed test against 17, and t=10
            // to 16 go on.
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU8(c.A0 + 13444u);
            c.V1 = mem.ReadU8(c.S3 + 12u);
            c.V0 = (c.A0 < c.V1) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 + 7u;
            }
            else
            {
                c.V0 = c.V1 + 7u;
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    // The halfword at 2147942400+12134 is a further gate. When it is zero, the
                    // entity is handed off as if the window had ended.
                    c.V0 = 2147942400u;
                    {
                        c.V0 = mem.ReadU16(c.V0 + 12134u);
                        {
                            {
                                if (c.V0 != 0u)
                                {
                                    // Entity+44 counts the calls that passed the gates. It is 0
                                    // only on the first such call, so the setup below runs once,
                                    // and the increment at its end prevents a repeat.
                                    c.V0 = mem.ReadU16(c.S2 + 44u);
                                    if (c.V0 == 0u)
                                    {
                                        c.A0 = 2149056512u;
                                        {
                                            c.A0 = c.A0 - 12224u;
                                            c.RA = (uint)(2149049228u);
                                            // Calls the fixed routine at 2149048336 with the
                                            // address 2149056512−12224 before any entity fields
                                            // are initialised.
                                            Dispatcher.Call(c, m, (uint)2149048336u);
                                        }
                                        c.V1 = 2149056512u;
                                        {
                                            c.V1 = mem.ReadU32(c.V1 - 8440u);
                                            {
                                                // Only the low 16 bits of these constants are
                                                // stored. A non-zero selector adds 2 to +84 and +90
                                                // and 24 to +22, so +90 ends at 100 or 102 and +22
                                                // at 272 or 296, before the record's +8 halfword is
                                                // added.
                                                c.V0 = 4294934544u;
                                                mem.WriteU16(c.S2 + 84u, (ushort)(ushort)c.V0);
                                                c.V0 = 272u;
                                                mem.WriteU16(c.S2 + 22u, (ushort)(ushort)c.V0);
                                                c.V0 = 100u;
                                                if (c.V1 == 0u)
                                                {
                                                    mem.WriteU16(c.S2 + 90u, (ushort)(ushort)c.V0);
                                                }
                                                else
                                                {
                                                    mem.WriteU16(c.S2 + 90u, (ushort)(ushort)c.V0);
                                                    c.V0 = mem.ReadU16(c.S2 + 84u);
                                                    {
                                                        c.V1 = mem.ReadU16(c.S2 + 90u);
                                                        {
                                                            c.V0 = c.V0 + 2u;
                                                            mem.WriteU16(c.S2 + 84u, (ushort)(ushort)c.V0);
                                                            c.V0 = mem.ReadU16(c.S2 + 22u);
                                                            {
                                                                c.V1 = c.V1 + 2u;
                                                                mem.WriteU16(c.S2 + 90u, (ushort)(ushort)c.V1);
                                                                c.V0 = c.V0 + 24u;
                                                                mem.WriteU16(c.S2 + 22u, (ushort)(ushort)c.V0);
                                                            }
                                                        }
                                                    }
                                                }
                                                c.A0 = 2u;
                                                c.V1 = mem.ReadU16(c.S2 + 22u);
                                                {
                                                    c.A1 = mem.ReadU16(c.S3 + 8u);
                                                    {
                                                        // Storing 393216 replaces the whole word at +52,
                                                        // which clears bit 8388608 too. That bit is set
                                                        // again only if the node request below succeeds.
                                                        c.V0 = 393216u;
                                                        mem.WriteU32(c.S2 + 52u, c.V0);
                                                        c.V1 = c.V1 + c.A1;
                                                        mem.WriteU16(c.S2 + 22u, (ushort)(ushort)c.V1);
                                                        c.V0 = 2147745792u;
                                                        {
                                                            // Requests nodes through the pointer at
                                                            // 2147745792−14408 with A0=2 and A1=12. The result
                                                            // is sign-extended from its low 16 bits, so any
                                                            // return whose low half is all ones counts as −1,
                                                            // meaning failure.
                                                            c.V0 = mem.ReadU32(c.V0 - 14408u);
                                                            {
                                                                c.A1 = 12u;
                                                                c.RA = (uint)(2149049348u);
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = c.V0 << 16;
                                                                {
                                                                    c.V0 = (uint)((int)c.V0 >> 16);
                                                                    c.V1 = 4294967295u;
                                                                    {
                                                                        {
                                                                            if (c.V0 == c.V1)
                                                                            {
                                                                                // The index is stored even when it is −1.
                                                                                // DestroyEntity uses it only when bit 8388608 is
                                                                                // set, and this code sets that bit only when the
                                                                                // index is not −1.
                                                                                mem.WriteU32(c.S2 + 100u, c.V0);
                                                                            }
                                                                            else
                                                                            {
                                                                                mem.WriteU32(c.S2 + 100u, c.V0);
                                                                                c.S1 = 0u;
                                                                                c.S5 = 1u;
                                                                                // The node address is 2148007936+28652 plus
                                                                                // index×52, built as ((index×3)×4+index)×4; index 2
                                                                                // gives an offset of 104.
                                                                                c.V1 = mem.ReadU32(c.S2 + 100u);
                                                                                c.S6 = 2u;
                                                                                c.V0 = c.V1 << 1;
                                                                                c.V0 = c.V0 + c.V1;
                                                                                c.V0 = c.V0 << 2;
                                                                                c.V0 = c.V0 + c.V1;
                                                                                c.V0 = c.V0 << 2;
                                                                                c.V1 = 2148007936u;
                                                                                c.V1 = c.V1 + 28652u;
                                                                                c.S0 = c.V0 + c.V1;
                                                                                c.V0 = mem.ReadU32(c.S2 + 52u);
                                                                                c.V1 = 8388608u;
                                                                                c.V0 = c.V0 | c.V1;
                                                                                mem.WriteU32(c.S2 + 52u, c.V0);
                                                                                // Walks 12 nodes, following the word at each node's
                                                                                // +0 to the next, so the request must have produced
                                                                                // a chain of at least 12 linked nodes. S1 is the
                                                                                // node number 0–11, and S5=1 and S6=2 are byte
                                                                                // values stored into nodes.
                                                                                c.V0 = ((int)c.S1 < (int)4) ? 1u : 0u;
                                                                                while (true)
                                                                                {
                                                                                    // Interrupt point: poll for safe points usually at backward branches or calls.
                                                                                    Interrupts.Poll(c, m);
                                                                                    // Nodes 0–3 take an extra rand()&3 draw into +28 and
                                                                                    // set +30 to 1. The branch that follows then writes
                                                                                    // +28 and +30 again.
                                                                                    if (c.V0 == 0u)
                                                                                    {
                                                                                        c.V0 = ((int)c.S1 < (int)7) ? 1u : 0u;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        c.V0 = ((int)c.S1 < (int)7) ? 1u : 0u;
                                                                                        c.RA = (uint)(2149049452u);
                                                                                        SoTN_main.rand(c, m);
                                                                                        c.V0 = c.V0 & 3u;
                                                                                        mem.WriteU8(c.S0 + 28u, (byte)(byte)c.V0);
                                                                                        mem.WriteU8(c.S0 + 30u, (byte)(byte)c.S5);
                                                                                        c.V0 = ((int)c.S1 < (int)7) ? 1u : 0u;
                                                                                    }
                                                                                    // Nodes 0–6 and the even nodes 8 and 10 end with
                                                                                    // rand()&7 in +28 and 1 in +30. Odd nodes 7–11 take
                                                                                    // rand()&15 and 2 instead and skip the rand()&7
                                                                                    // draw.
                                                                                    if (c.V0 != 0u)
                                                                                    {
                                                                                        c.V0 = c.S1 & 1u;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        c.V0 = c.S1 & 1u;
                                                                                        if (c.V0 != 0u)
                                                                                        {
                                                                                            c.RA = (uint)(2149049492u);
                                                                                            SoTN_main.rand(c, m);
                                                                                            c.V0 = c.V0 & 15u;
                                                                                            mem.WriteU8(c.S0 + 28u, (byte)(byte)c.V0);
                                                                                            mem.WriteU8(c.S0 + 30u, (byte)(byte)c.S6);
                                                                                            goto _label0;
                                                                                        }
                                                                                    }
                                                                                    c.RA = (uint)(2149049516u);
                                                                                    SoTN_main.rand(c, m);
                                                                                    c.V0 = c.V0 & 7u;
                                                                                    mem.WriteU8(c.S0 + 28u, (byte)(byte)c.V0);
                                                                                    mem.WriteU8(c.S0 + 30u, (byte)(byte)c.S5);
                                                                                    _label0: ;
                                                                                    // HI gets the upper 32 bits of S1×715827883, which
                                                                                    // for S1 from 0 to 11 equals S1/6 rounded down; for
                                                                                    // example, 5 gives 0 and 7 gives 1. Subtracting
                                                                                    // S1>>31 adds nothing for non-negative S1, and the
                                                                                    // result goes to node +40.
                                                                                    c.V0 = 715784192u;
                                                                                    c.V0 = c.V0 | 43691u;
                                                                                    {
                                                                                        long c_lo = (long)(int)c.S1 * (long)(int)c.V0;
                                                                                        c.LO = (uint)(c_lo);
                                                                                        c.HI = (uint)(c_lo >> 32);
                                                                                    }
                                                                                    c.V1 = (uint)(((int)c.S1 >> 31));
                                                                                    c.V0 = c.HI;
                                                                                    c.V0 = c.V0 - c.V1;
                                                                                    mem.WriteU8(c.S0 + 40u, (byte)(byte)c.V0);
                                                                                    // Node 11 is overridden after the general case: +28
                                                                                    // becomes 24, +40 becomes 2 and +30 becomes 3.
                                                                                    c.V0 = 11u;
                                                                                    if (c.S1 != c.V0)
                                                                                    {
                                                                                        c.V0 = 255u;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        c.V0 = 255u;
                                                                                        c.V0 = 24u;
                                                                                        mem.WriteU8(c.S0 + 28u, (byte)(byte)c.V0);
                                                                                        c.V0 = 3u;
                                                                                        mem.WriteU8(c.S0 + 40u, (byte)(byte)c.S6);
                                                                                        mem.WriteU8(c.S0 + 30u, (byte)(byte)c.V0);
                                                                                        c.V0 = 255u;
                                                                                    }
                                                                                    // Both +16 and +4 get 255, and a single rand()&31
                                                                                    // draw is written alike to +17, +5, +18 and +6.
                                                                                    mem.WriteU8(c.S0 + 16u, (byte)(byte)c.V0);
                                                                                    mem.WriteU8(c.S0 + 4u, (byte)(byte)c.V0);
                                                                                    c.RA = (uint)(2149049604u);
                                                                                    SoTN_main.rand(c, m);
                                                                                    c.V0 = c.V0 & 31u;
                                                                                    c.S1 = c.S1 + 1u;
                                                                                    mem.WriteU8(c.S0 + 17u, (byte)(byte)c.V0);
                                                                                    mem.WriteU8(c.S0 + 5u, (byte)(byte)c.V0);
                                                                                    mem.WriteU8(c.S0 + 18u, (byte)(byte)c.V0);
                                                                                    mem.WriteU8(c.S0 + 6u, (byte)(byte)c.V0);
                                                                                    // Each node also gets +50=776 and +38 from the
                                                                                    // halfword at 2147942400+13308. S1 is already
                                                                                    // incremented when tested, so the loop ends after
                                                                                    // node 11.
                                                                                    c.V1 = 2147942400u;
                                                                                    c.V1 = mem.ReadU16(c.V1 + 13308u);
                                                                                    c.V0 = 776u;
                                                                                    mem.WriteU16(c.S0 + 50u, (ushort)(ushort)c.V0);
                                                                                    c.V0 = ((int)c.S1 < (int)12) ? 1u : 0u;
                                                                                    mem.WriteU16(c.S0 + 38u, (ushort)(ushort)c.V1);
                                                                                    c.S0 = mem.ReadU32(c.S0 + 0u);
                                                                                    if (c.V0 == 0u)
                                                                                    {
                                                                                        break;
                                                                                    }
                                                                                    c.V0 = ((int)c.S1 < (int)4) ? 1u : 0u;
                                                                                }
                                                                                c.V0 = ((int)c.S1 < (int)4) ? 1u : 0u;
                                                                            }
                                                                            // Entity+24 becomes 48, and +36 becomes two less
                                                                            // than the halfword at 2147942400+13308. The fixed
                                                                            // routine at 2149048752 is then called with the
                                                                            // entity and A1=0.
                                                                            c.A0 = c.S2;
                                                                            c.A1 = 0u;
                                                                            c.V0 = 2147942400u;
                                                                            c.V0 = mem.ReadU16(c.V0 + 13308u);
                                                                            c.V1 = 48u;
                                                                            mem.WriteU8(c.S2 + 24u, (byte)(byte)c.V1);
                                                                            c.V0 = c.V0 - 2u;
                                                                            mem.WriteU16(c.S2 + 36u, (ushort)(ushort)c.V0);
                                                                            c.RA = (uint)(2149049700u);
                                                                            Dispatcher.Call(c, m, (uint)2149048752u);
                                                                            // For non-zero S7, the global at 2147942400+12054 is
                                                                            // raised to at least 56. If that global was already
                                                                            // non-zero, entity+64 is doubled first.
                                                                            c.A0 = c.S7;
                                                                            if (c.A0 != 0u)
                                                                            {
                                                                                c.V1 = 2147942400u;
                                                                                c.V1 = c.V1 + 12054u;
                                                                                c.V0 = (uint)(short)mem.ReadU16(c.V1 + 0u);
                                                                                if (c.V0 == 0u)
                                                                                {
                                                                                    c.V0 = ((((int)((short)(ushort)c.V0))) < ((int)((short)((ushort)56)))) ? 1u : 0u;
                                                                                }
                                                                                else
                                                                                {
                                                                                    c.V0 = ((((int)((short)(ushort)c.V0))) < ((int)((short)((ushort)56)))) ? 1u : 0u;
                                                                                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 64u);
                                                                                    {
                                                                                        c.V0 = c.V0 << 1;
                                                                                        mem.WriteU16(c.S2 + 64u, (ushort)(ushort)c.V0);
                                                                                        c.V0 = (uint)(short)mem.ReadU16(c.V1 + 0u);
                                                                                        c.V0 = ((((int)((short)(ushort)c.V0))) < ((int)((short)((ushort)56)))) ? 1u : 0u;
                                                                                    }
                                                                                }
                                                                                // When the global was below 56 and is set to 56, and
                                                                                // S7 is exactly 1, the pointer at 2147745792−14348
                                                                                // is called with the entity, A1=1114173 and A2=0.
                                                                                if (c.V0 == 0u)
                                                                                {
                                                                                    c.V0 = 56u;
                                                                                }
                                                                                else
                                                                                {
                                                                                    c.V0 = 56u;
                                                                                    mem.WriteU16(c.V1 + 0u, (ushort)(ushort)c.V0);
                                                                                    c.V0 = 1u;
                                                                                    if (c.A0 != c.V0)
                                                                                    {
                                                                                        c.A0 = c.S2;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        c.A0 = c.S2;
                                                                                        c.A1 = 1114112u;
                                                                                        c.A1 = c.A1 | 61u;
                                                                                        c.V0 = 2147745792u;
                                                                                        {
                                                                                            c.V0 = mem.ReadU32(c.V0 - 14348u);
                                                                                            {
                                                                                                c.A2 = 0u;
                                                                                                c.RA = (uint)(2149049816u);
                                                                                                Dispatcher.Call(c, m, c.V0);
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                            // This increment ends the one-time setup, and it
                                                                            // runs whether or not the node request succeeded.
                                                                            c.V0 = mem.ReadU16(c.S2 + 44u);
                                                                            c.V0 = c.V0 + 1u;
                                                                            mem.WriteU16(c.S2 + 44u, (ushort)(ushort)c.V0);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Entity+172 gets t minus the window start, which is 0–6 for
                                    // any t that passed the check.
                                    c.V0 = 2147942400u;
                                    c.V0 = mem.ReadU8(c.V0 + 13444u);
                                    c.V1 = mem.ReadU8(c.S3 + 12u);
                                    c.V0 = c.V0 - c.V1;
                                    mem.WriteU8(c.S2 + 172u, (byte)(byte)c.V0);
                                    // The call at 2147745792−14372 with record+10 runs only when
                                    // the signed halfword at 2147942400+13354 is 1 and the
                                    // halfword at +13352 equals record byte +13.
                                    c.V1 = 2147942400u;
                                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13354u);
                                    c.V0 = 1u;
                                    if (c.V1 == c.V0)
                                    {
                                        c.V1 = 2147942400u;
                                        {
                                            c.V1 = mem.ReadU16(c.V1 + 13352u);
                                            {
                                                c.V0 = mem.ReadU8(c.S3 + 13u);
                                                {
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.A0 = mem.ReadU16(c.S3 + 10u);
                                                        c.V0 = 2147745792u;
                                                        {
                                                            c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                            {
                                                                c.RA = (uint)(2149049924u);
                                                                Dispatcher.Call(c, m, c.V0);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The pointer at 2147745792−14316 receives record words +4 and
                                    // +0. A non-negative V0 continues to the node update, and a
                                    // negative one falls through to the hand-off.
                                    c.A0 = mem.ReadU32(c.S3 + 4u);
                                    c.A1 = mem.ReadU32(c.S3 + 0u);
                                    c.V0 = 2147745792u;
                                    {
                                        c.V0 = mem.ReadU32(c.V0 - 14316u);
                                        {
                                            c.RA = (uint)(2149049952u);
                                            Dispatcher.Call(c, m, c.V0);
                                            if ((int)c.V0 >= 0)
                                            {
                                                goto _label1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when the window test, the +12134 gate or the check call fails. The entity is
            // passed to the routine at 2149048076, then the frame is restored.
            c.A0 = c.S2;
            c.RA = (uint)(2149049968u);
            Dispatcher.Call(c, m, (uint)2149048076u);
            goto _label7;
            _label1:
            {
                // Entity +25, +28 and +34 are refreshed from globals. Entity+86, read as signed,
                // must be 13, 34, 44 or 62 for the nodes to move; any other value returns at once.
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU8(c.V0 + 13297u);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 86u);
                mem.WriteU8(c.S2 + 25u, (byte)(byte)c.V0);
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 13300u);
                mem.WriteU16(c.S2 + 28u, (ushort)(ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 13306u);
                mem.WriteU16(c.S2 + 34u, (ushort)(ushort)c.V0);
                c.V0 = 13u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 34u;
                }
                else
                {
                    c.V0 = 34u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 44u;
                    }
                    else
                    {
                        c.V0 = 44u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 62u;
                        }
                        else
                        {
                            c.V0 = 62u;
                            if (c.V1 != c.V0)
                            {
                                goto _label7;
                            }
                        }
                    }
                }
                {
                    // With an index of −1, nothing moves. Otherwise the first node address is
                    // rebuilt from +100 the same way as in setup, and bit 8388608 is set on +52
                    // again.
                    c.V1 = mem.ReadU32(c.S2 + 100u);
                    {
                        c.V0 = 4294967295u;
                        if (c.V1 == c.V0)
                        {
                            c.S1 = 0u;
                        }
                        else
                        {
                            c.S1 = 0u;
                            c.V1 = mem.ReadU32(c.S2 + 100u);
                            c.A3 = 2149056512u;
                            c.A3 = c.A3 - 8460u;
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 28652u;
                            c.S0 = c.V0 + c.V1;
                            c.V0 = mem.ReadU32(c.S2 + 52u);
                            c.V1 = 8388608u;
                            c.V0 = c.V0 | c.V1;
                            mem.WriteU32(c.S2 + 52u, c.V0);
                            do
                            {
                                // Interrupt point: poll for safe points usually at backward branches or calls.
                                Interrupts.Poll(c, m);
                                // Each pass re-reads +86 and maps it to S4: 13→0, 34→1, 44→2,
                                // 62→3, and any other value keeps the previous S4. A2=S4×2 indexes
                                // the halfword tables at 2149056512−8460 and −8452.
                                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 86u);
                                c.V0 = 34u;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = ((int)c.V1 < (int)35) ? 1u : 0u;
                                }
                                else
                                {
                                    c.V0 = ((int)c.V1 < (int)35) ? 1u : 0u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = 13u;
                                    }
                                    else
                                    {
                                        c.V0 = 13u;
                                        if (c.V1 == c.V0)
                                        {
                                            c.A2 = c.S4 << 1;
                                            goto _label2;
                                        }
                                        c.A2 = c.S4 << 1;
                                        goto _label6;
                                    }
                                    c.V0 = 44u;
                                    if (c.V1 == c.V0)
                                    {
                                        c.V0 = 62u;
                                        goto _label3;
                                    }
                                    c.V0 = 62u;
                                    if (c.V1 == c.V0)
                                    {
                                        c.A2 = c.S4 << 1;
                                        goto _label4;
                                    }
                                    c.A2 = c.S4 << 1;
                                    goto _label6;
                                    _label2: ;
                                    c.S4 = 0u;
                                    goto _label5;
                                }
                                c.S4 = 1u;
                                goto _label5;
                                _label3: ;
                                c.S4 = 2u;
                                goto _label5;
                                _label4: ;
                                c.S4 = 3u;
                                _label5: ;
                                c.A2 = c.S4 << 1;
                                _label6: ;
                                // The first table value minus the node number gives the offset.
                                // When entity+20 is non-zero, the offset is negated and +32 goes
                                // up by 1 instead of down. For example, table value 20 at node 3
                                // with +20 zero gives offset 17 and lowers +32 by 1.
                                c.V0 = c.A2 + c.A3;
                                c.V0 = mem.ReadU16(c.V0 + 0u);
                                c.A0 = 4294967295u;
                                c.V1 = c.V0 - c.S1;
                                c.V0 = mem.ReadU16(c.S2 + 20u);
                                {
                                    if (c.V0 == 0u)
                                    {
                                        c.A1 = c.V1;
                                    }
                                    else
                                    {
                                        c.A1 = c.V1;
                                        c.A1 = (uint)(0u - c.V1);
                                        c.A0 = 1u;
                                    }
                                    // The multiply puts node/6 in HI, as in setup. HI is read
                                    // several steps later, which works because no other multiply
                                    // runs in between.
                                    c.V0 = 715784192u;
                                    c.V0 = c.V0 | 43691u;
                                    {
                                        long e_lo = (long)(int)c.S1 * (long)(int)c.V0;
                                        c.LO = (uint)(e_lo);
                                        c.HI = (uint)(e_lo >> 32);
                                    }
                                    c.V0 = mem.ReadU16(c.S0 + 32u);
                                    {
                                        c.V0 = c.A0 + c.V0;
                                        mem.WriteU16(c.S0 + 32u, (ushort)(ushort)c.V0);
                                        c.At = 2149056512u;
                                        c.At = c.At + c.A2;
                                        c.A0 = mem.ReadU16(c.At - 8452u);
                                        {
                                            c.V0 = mem.ReadU16(c.S2 + 2u);
                                            c.V1 = mem.ReadU16(c.S0 + 32u);
                                            {
                                                // Node +8 is entity halfword +2 plus the offset, and
                                                // node +20 is that sum plus the already updated +32.
                                                c.V0 = c.A1 + c.V0;
                                                mem.WriteU16(c.S0 + 8u, (ushort)(ushort)c.V0);
                                                c.V0 = c.V0 + c.V1;
                                                {
                                                    c.A1 = mem.ReadU8(c.S0 + 28u);
                                                    {
                                                        c.V1 = (uint)(((int)c.S1 >> 31));
                                                        mem.WriteU16(c.S0 + 20u, (ushort)(ushort)c.V0);
                                                        c.V0 = c.HI;
                                                        c.V0 = c.V0 - c.V1;
                                                        c.V1 = mem.ReadU16(c.S2 + 6u);
                                                        // Node +10 is the second table value plus node/6
                                                        // plus entity halfword +6. Node +22 adds byte +40 to
                                                        // that same sum.
                                                        c.A0 = c.A0 + c.V0;
                                                        c.V1 = c.A0 + c.V1;
                                                        mem.WriteU16(c.S0 + 10u, (ushort)(ushort)c.V1);
                                                        c.V0 = mem.ReadU16(c.S2 + 6u);
                                                        {
                                                            c.V1 = mem.ReadU8(c.S0 + 40u);
                                                            {
                                                                c.A0 = c.A0 + c.V0;
                                                                c.V0 = mem.ReadU8(c.S0 + 40u);
                                                                // Byte +40 grows by +30 only while it is below +28
                                                                // (unsigned), so it climbs toward +28 but can pass
                                                                // it by up to +30−1. Node +22 above used the value
                                                                // from before this increase.
                                                                c.V1 = (c.V1 < c.A1) ? 1u : 0u;
                                                                c.V0 = c.V0 + c.A0;
                                                                if (c.V1 == 0u)
                                                                {
                                                                    mem.WriteU16(c.S0 + 22u, (ushort)(ushort)c.V0);
                                                                }
                                                                else
                                                                {
                                                                    mem.WriteU16(c.S0 + 22u, (ushort)(ushort)c.V0);
                                                                    c.V0 = mem.ReadU8(c.S0 + 40u);
                                                                    c.V1 = mem.ReadU8(c.S0 + 30u);
                                                                    c.V0 = c.V0 + c.V1;
                                                                    mem.WriteU8(c.S0 + 40u, (byte)(byte)c.V0);
                                                                }
                                                                // The bit of value 8 in +50 is cleared on every pass
                                                                // (mask 65527). The link at +0 then gives the next
                                                                // node until 12 nodes are done.
                                                                c.V0 = mem.ReadU16(c.S0 + 50u);
                                                                c.S1 = c.S1 + 1u;
                                                                c.V0 = c.V0 & 65527u;
                                                                mem.WriteU16(c.S0 + 50u, (ushort)(ushort)c.V0);
                                                                c.V0 = ((int)c.S1 < (int)12) ? 1u : 0u;
                                                                c.S0 = mem.ReadU32(c.S0 + 0u);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            } while (c.V0 != 0u);
                        }
                    }
                }
            }
            // Single exit: restores RA and S0–S7 from the slots they were saved in and releases
            // the 56-byte frame.
            _label7:
            {
                c.RA = mem.ReadU32(c.SP + 48u);
                c.S7 = mem.ReadU32(c.SP + 44u);
                c.S6 = mem.ReadU32(c.SP + 40u);
                c.S5 = mem.ReadU32(c.SP + 36u);
                c.S4 = mem.ReadU32(c.SP + 32u);
                c.S3 = mem.ReadU32(c.SP + 28u);
                c.S2 = mem.ReadU32(c.SP + 24u);
                c.S1 = mem.ReadU32(c.SP + 20u);
                c.S0 = mem.ReadU32(c.SP + 16u);
                c.SP = c.SP + 56u;
            }
        }

        /// <summary>
        /// Like every func_ptr, shield-spell and WeaponUnused entry here, this returns without
        /// touching any register or memory, so dispatching to it leaves all state unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w1_054(CpuContext c, IMemory m)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w1_054(CpuContext c, IMemory m)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w1_054(CpuContext c, IMemory m)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w1_054(CpuContext c, IMemory m)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w1_054(CpuContext c, IMemory m)
        {
            return;
        }

        /// <summary>
        /// Puts the constant 54 in V0 and changes nothing else. The value matches the numeric
        /// suffix on the class and method names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w1_054(CpuContext c, IMemory m)
        {
            c.V0 = 54u;
        }

        /// <summary>
        /// Has an empty body: dispatching here leaves the entity, the registers and memory as they
        /// were.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w1_054(CpuContext c, IMemory m)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w1_054(CpuContext c, IMemory m)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w1_054(CpuContext c, IMemory m)
        {
            return;
        }

        /// <summary>
        /// The WeaponUnused entries from 2C through 3C are the same empty returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w1_054(CpuContext c, IMemory m)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w1_054(CpuContext c, IMemory m)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w1_054(CpuContext c, IMemory m)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w1_054(CpuContext c, IMemory m)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w1_054(CpuContext c, IMemory m)
        {
            return;
        }
    }
}
