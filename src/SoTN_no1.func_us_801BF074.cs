/*
 * Runs one update of an entity whose record address arrives in A0, choosing work by the halfword
 * step counter at offset 44. Step 0 initializes the entity from a fixed table. Step 1 obtains a
 * slot index through a function pointer read from memory, ties a 52-byte pool record to the entity
 * and fills its drawing fields from per-parameter tables. Step 2 animates and moves the entity,
 * changes the word at +12 by 8192 per call and queries a second function pointer; on a hit it
 * bounces with half the speed and at last destroys itself, sometimes spawning a child. State is
 * passed only through the shared CpuContext registers, the entity record and an emulated stack
 * frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static unsafe partial class SoTN_no1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BF074(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            bool destroy = false;
            // Reserves a 72-byte emulated frame and saves S0, S1 and RA so the callee-saved
            // registers hold their values on return. The same slots are restored at the end on
            // every path.
            c.SP -= 72;
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 64u, c.RA);
            mem.WriteU32(c.SP + 60u, c.S1);
            // The step counter drives the branches below; values of 3 and above match no branch,
            // so the routine only restores registers and returns.
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                // Calls the function whose address is stored at that fixed location, passing 4 and
                // 2; its return value in V0 is taken as a slot index.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 2u;
                c.RA = 2149314824u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Shifting left then arithmetically right by 16 sign-extends the low halfword, so
                // a returned 0xFFFF becomes -1, the failure value tested next, and the entity is
                // destroyed.
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1;
                    destroy = true;
                }
                else
                {
                    // Computes index*52 without a multiply: ((i*2+i)*4+i)*4. For index 3 that is
                    // ((6+3)*4+3)*4 = 156, the offset of that record from the pool base.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.S1 = c.V0 + c.V1;
                    c.A0 = c.S1;
                    // Keeps the index at +100 and the record address at +124, which step 2 reads
                    // back, and sets bit 0x800000 in the flag word at +52.
                    c.V0 = mem.ReadU32(c.S0 + 52u);
                    c.V1 = 8388608u;
                    mem.WriteU32(c.S0 + 100u, c.A1);
                    mem.WriteU32(c.S0 + 124u, c.S1);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S0 + 52u, c.V0);
                    c.RA = 2149314904u;
                    // A0 still holds the record address from above, so the helper works on the new
                    // record before its fields are set.
                    UnkPolyFunc2_no1(c, m);
                    c.V0 = 14u;
                    c.A1 = 2u;
                    // Byte values are written and then read back so that the same values can be
                    // copied to the second set of fields at +36 and +48.
                    mem.WriteU16(c.S1 + 26u, (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = 112u;
                    mem.WriteU8(c.S1 + 12u, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.S1 + 12u);
                    c.V0 = 120u;
                    mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                    c.A0 = mem.ReadU8(c.S1 + 24u);
                    c.V0 = 246u;
                    mem.WriteU8(c.S1 + 13u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                    c.V0 = 253u;
                    mem.WriteU16(c.S1 + 14u, (ushort)(c.A1 & 0xFFFFu));
                    mem.WriteU8(c.S1 + 37u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 49u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 36u, (byte)c.V1);
                    mem.WriteU8(c.S1 + 48u, (byte)c.A0);
                    c.V0 = mem.ReadU16(c.S0 + 36u);
                    // The first word of the record is a pointer to another structure; it is
                    // reloaded before each write, and the entity halfwords at +2 and +6 are copied
                    // into that structure's +20 and +10.
                    c.V1 = mem.ReadU32(c.S1 + 0u);
                    mem.WriteU16(c.S1 + 50u, (ushort)(c.A1 & 0xFFFFu));
                    mem.WriteU16(c.S1 + 38u, (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    mem.WriteU16(c.V1 + 20u, (ushort)(c.V0 & 0xFFFFu));
                    c.V1 = mem.ReadU32(c.S1 + 0u);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    mem.WriteU16(c.V1 + 10u, (ushort)(c.V0 & 0xFFFFu));
                    // The halfword at +48 selects a 2-byte table entry, which is stored at +28 and
                    // copied to +30 of the pointed-to structure.
                    c.V0 = mem.ReadU16(c.S0 + 48u);
                    c.V1 = mem.ReadU32(c.S1 + 0u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 5840u);
                    mem.WriteU16(c.V1 + 28u, (ushort)(c.V0 & 0xFFFFu));
                    c.V1 = mem.ReadU32(c.S1 + 0u);
                    c.V0 = mem.ReadU16(c.V1 + 28u);
                    mem.WriteU16(c.V1 + 30u, (ushort)(c.V0 & 0xFFFFu));
                    c.V1 = mem.ReadU32(c.S1 + 0u);
                    c.V0 = 128u;
                    mem.WriteU8(c.V1 + 42u, (byte)c.V0);
                    // The same parameter selects an 8-byte entry whose two words become the
                    // entity's words at +8 and +12; step 2 uses +12 as a velocity-like value.
                    c.V0 = mem.ReadU16(c.S0 + 48u);
                    c.V0 = c.V0 << 3;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V1 = mem.ReadU32(c.At + 5800u);
                    c.V0 = mem.ReadU16(c.S0 + 48u);
                    mem.WriteU32(c.S0 + 8u, c.V1);
                    c.V0 = c.V0 << 3;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU32(c.At + 5804u);
                    mem.WriteU32(c.S0 + 12u, c.V0);
                    // Moving the counter to 2 makes the next call run the per-call update branch.
                    c.V0 = mem.ReadU16(c.S0 + 44u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 44u, (ushort)(c.V0 & 0xFFFFu));
                }
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    // Only step 0 reaches here, because a halfword step below 2 is 0 or 1 and 1
                    // was handled above.
                    if (c.V1 == 0u)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2384u;
                        c.RA = 2149314772u;
                        InitializeEntity_no1(c, m);
                        // After initialization, the halfwords at +84 and +86 are set to 8 and 1,
                        // and the flag halfword at +22 is set.
                        c.V0 = 8u;
                        mem.WriteU16(c.S0 + 84u, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 1u;
                        mem.WriteU16(c.S0 + 86u, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 32772u;
                        mem.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0xFFFFu));
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        // Adds a per-parameter 2-byte amount to the halfword at +26 of the
                        // structure linked through the record saved in step 1.
                        c.V1 = mem.ReadU16(c.S0 + 48u);
                        c.S1 = mem.ReadU32(c.S0 + 124u);
                        c.V1 = c.V1 << 1;
                        c.A0 = mem.ReadU32(c.S1);
                        c.At = 2149056512u;
                        c.At = c.At + c.V1;
                        c.V1 = mem.ReadU16(c.At + 5852u);
                        c.V0 = mem.ReadU16(c.A0 + 26u);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.A0 + 26u, (ushort)(c.V0 & 0xFFFFu));
                        // Refreshes the linked structure's +20 and +10 from the entity's +2 and +6
                        // every call, so the drawing fields follow the entity.
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = mem.ReadU16(c.S0 + 2u);
                        mem.WriteU16(c.V1 + 20u, (ushort)(c.V0 & 0xFFFFu));
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        c.A0 = c.S1;
                        mem.WriteU16(c.V1 + 10u, (ushort)(c.V0 & 0xFFFFu));
                        c.RA = 2149315244u;
                        UnkPrimHelper_no1(c, m);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 5864u;
                        c.A1 = c.S0;
                        c.RA = 2149315260u;
                        // AnimateEntity is given a fixed animation table and the entity; a zero
                        // result clears the halfword at +86.
                        AnimateEntity_no1(c, m);
                        if (c.V0 == 0u)
                        {
                            mem.WriteU16(c.S0 + 86u, (ushort)(0 & 0xFFFFu));
                        }
                        c.RA = 2149315280u;
                        MoveEntity_no1(c, m);
                        // Adds 8192 to the signed word at +12 after movement; while the sum is
                        // negative it is only stored and no check is made.
                        c.V0 = mem.ReadU32(c.S0 + 12u);
                        c.V0 = c.V0 + 8192u;
                        if ((int)c.V0 < 0)
                        {
                            mem.WriteU32(c.S0 + 12u, c.V0);
                        }
                        else
                        {
                            mem.WriteU32(c.S0 + 12u, c.V0);
                            // The query passes a 16-byte-aligned buffer at SP+16 as A2 and 0 as
                            // A3; its results are read back from that buffer.
                            c.A2 = c.SP + 16u;
                            c.A3 = 0u;
                            c.A0 = (uint)(short)(mem.ReadU16(c.S0 + 2u));
                            c.V0 = mem.ReadU32(c.S1);
                            c.A1 = mem.ReadU16(c.S0 + 6u);
                            c.V1 = mem.ReadU16(c.V0 + 28u);
                            // Halves the signed size at +28 with rounding toward zero: 13 gives 6
                            // and -13 gives (-13+1)>>1 = -6. The probe coordinate is the +6 value
                            // minus 2 plus that half, sign-extended to 16 bits.
                            c.V1 = c.V1 << 16;
                            c.V0 = (uint)((int)c.V1 >> 16);
                            c.V1 = c.V1 >> 31;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = (uint)((int)c.V0 >> 1);
                            c.A1 = c.A1 - 2u;
                            c.A1 = c.A1 + c.V0;
                            c.A1 = c.A1 << 16;
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14404u);
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.RA = 2149315376u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            // Bit 0 of the first result word signals a hit; the halfword at SP+40
                            // is then added to the entity's +6.
                            c.V0 = mem.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 6u);
                                c.V1 = mem.ReadU16(c.SP + 40u);
                                c.V0 = c.V0 + c.V1;
                                c.V1 = mem.ReadU32(c.S0 + 8u);
                                mem.WriteU16(c.S0 + 6u, (ushort)(c.V0 & 0xFFFFu));
                                c.V0 = mem.ReadU32(c.S0 + 12u);
                                // On a hit, +8 grows by 16384 and +12 is negated and halved toward
                                // zero, e.g. 40000 becomes -20000.
                                c.V1 = c.V1 + 16384u;
                                c.V0 = 0u - c.V0;
                                mem.WriteU32(c.S0 + 8u, c.V1);
                                c.V1 = c.V0 >> 31;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = (uint)((int)c.V0 >> 1);
                                mem.WriteU32(c.S0 + 12u, c.V0);
                                // A bounce faster than -16383 keeps the entity in step 2. A slower
                                // one, e.g. 20000 giving -10000, ends it below.
                                c.V0 = ((int)c.V0 < -16383) ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = mem.ReadU32(c.S1);
                                    c.V0 = mem.ReadU16(c.V0 + 28u);
                                    c.V0 = (uint)(short)c.V0;
                                    // Only when the signed size at +28 is at least 7 does the
                                    // entity try to spawn a child before it is destroyed.
                                    c.V0 = ((int)c.V0 < 7) ? 1u : 0u;
                                    if (c.V0 == 0u)
                                    {
                                        c.A0 = 2148007936u;
                                        c.A0 = c.A0 - 10152u;
                                        c.A1 = c.A0 + 6016u;
                                        c.RA = 2149315508u;
                                        AllocEntity_no1(c, m);
                                        c.S1 = c.V0;
                                        // If no slot is free, AllocEntity returns 0 and the spawn
                                        // is skipped, but destruction still follows.
                                        if (c.S1 == 0u)
                                        {
                                            c.A0 = 6u;
                                        }
                                        else
                                        {
                                            c.A0 = 6u;
                                            c.A1 = c.S0;
                                            c.A2 = c.S1;
                                            c.RA = 2149315532u;
                                            // Builds the new entity with id 6 from the current one
                                            // and sets its halfword at +48 to 16.
                                            CreateEntityFromEntity_no1(c, m);
                                            c.V0 = 16u;
                                            mem.WriteU16(c.S1 + 48u, (ushort)(c.V0 & 0xFFFFu));
                                        }
                                    }
                                    destroy = true;
                                }
                            }
                        }
                    }
                }
            }
            // Both the failed slot request in step 1 and the final bounce in step 2 end here.
            if (destroy)
            {
                c.A0 = c.S0;
                c.RA = 2149315548u;
                DestroyEntity_no1(c, m);
            }
            // Restores the saved registers and releases the frame in the reverse order of the
            // prologue.
            c.RA = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP += 72;
        }
    }
}
