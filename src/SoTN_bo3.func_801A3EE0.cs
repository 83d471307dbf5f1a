/*
 * Two update routines for an entity whose address arrives in A0. Each is driven by a step counter
 * at +44 and removes the entity through DestroyEntity_bo3 when bit 1 of the word at 0x80180000 +
 * 3400 is set. The first waits, animates and then launches the entity toward a point read from
 * global memory, with a velocity from ratan2, rcos and rsin; after that it rotates and projects
 * four fixed vertices into a 52-byte record on every call. The second claims a chain of 52-byte
 * records, waits a random delay, and moves in two phases while leaving a trail of records behind.
 * It then waits until func_801A2A90 reports every trail record finished. All state lives in guest
 * registers and memory, and both save and restore their S registers and RA in a frame on the guest
 * stack.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_bo3
{
    /// <summary>
    /// S2 holds the entity for the whole call. Step 0 sets up, step 1 counts down and grows two
    /// fields, step 2 launches and step 3 projects the quad; any other step value just returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A3EE0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.V0 = 0x80180000u;
        c.V0 = mem.ReadU32(c.V0 + 3400u);
        // The 128-byte frame holds the saved S0 to S2 and RA at 112 to 124, a copied 8-byte vector
        // at 88, a matrix at 56, a translation vector at 40 and outgoing stack arguments from 16
        // upward; L3 undoes it.
        c.SP = c.SP - 128u;
        mem.WriteU32(c.SP + 120u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 124u, c.RA);
        mem.WriteU32(c.SP + 116u, c.S1);
        mem.WriteU32(c.SP + 112u, c.S0);
        c.A2 = 0x801A0000u;
        c.A2 = c.A2 - 13676u;
        // Left and right partial loads and stores copy two words from 0x801A0000 - 13676 to SP+88
        // without needing word alignment; SP+88 is later the input to RotMatrix.
        c.V1 = mem.ReadWordLeft(c.V1, c.A2 + 3u);
        c.V1 = mem.ReadWordRight(c.V1, c.A2);
        c.A0 = mem.ReadWordLeft(c.A0, c.A2 + 7u);
        c.A0 = mem.ReadWordRight(c.A0, c.A2 + 4u);
        mem.WriteWordLeft(c.SP + 91u, c.V1);
        mem.WriteWordRight(c.SP + 88u, c.V1);
        mem.WriteWordLeft(c.SP + 95u, c.A0);
        mem.WriteWordRight(c.SP + 92u, c.A0);
        // When this bit is set, no step runs and the entity is destroyed at L2.
        c.V0 = c.V0 & 2u;
        if (c.V0 != 0)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            // Step 1 goes straight to the countdown, and step 0 runs setup and then falls into the
            // same countdown. Step 2 jumps to L0, step 3 to L1, and any other value returns.
            c.V1 = mem.ReadU16(c.S2 + 44u);
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L3;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L0;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        goto L3;
                    }
                    goto L1;
                }
                // Setup initialises from the table at 0x80180000 + 1476, loads 32 into the
                // countdown at +128, stores byte 3 at +25 and clears +26 and +28 for step 1 to
                // grow.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 1476u;
                c.RA = 0x801A3F88u;
                BO3_InitializeEntity(c, m);
                c.V0 = 32u;
                mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
                c.V0 = 3u;
                mem.WriteU8(c.S2 + 25u, (byte)c.V0);
                mem.WriteU16(c.S2 + 28u, (ushort)0);
                mem.WriteU16(c.S2 + 26u, (ushort)0);
            }
            // While the signed countdown at +128 is nonzero it is decremented and the call returns
            // early.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 128u);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
                goto L3;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3800u;
            c.A1 = c.S2;
            c.RA = 0x801A3FCCu;
            BO3_AnimateEntity(c, m);
            // While +26 is below 256 as a signed value, +26 and +28 both take (+28) + 8; starting
            // from 0 they pass 8, 16 and so on, and stop at 256 after 32 growth calls.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 26u);
            c.V0 = ((int)c.V0 < 256) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 28u);
                c.V0 = c.V0 + 8u;
                mem.WriteU16(c.S2 + 28u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 26u, (ushort)c.V0);
            }
            // The pointer at +156 leads to a structure whose byte at +133 gates a call to
            // func_801AA75C with A0 = 2; both paths end at L3.
            c.V0 = mem.ReadU32(c.S2 + 156u);
            c.V0 = mem.ReadU8(c.V0 + 133u);
            if (c.V0 == 0)
            {
                goto L3;
            }
            c.A0 = 2u;
            c.RA = 0x801A4014u;
            func_801AA75C(c, m);
            goto L3;
        L0:
            c.V0 = 140u;
            mem.WriteU16(c.S2 + 86u, (ushort)0);
            mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13274u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278u);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            c.A0 = c.V0 - c.A0;
            c.A1 = c.V1 - c.A1;
            c.RA = 0x801A404Cu;
            // ratan2 gets the difference along +6 in A0 and along +2 in A1, and its angle is
            // sign-extended from 16 bits before going to rcos and rsin.
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801A405Cu;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Each trig result is multiplied by 72 as ((v * 8 + v) * 8), giving the velocities
            // stored at +8 and +12; a cosine of 4096 stores 294912.
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            mem.WriteU32(c.S2 + 8u, c.V1);
            c.RA = 0x801A4074u;
            SoTN_main.rsin(c, m);
            c.A0 = 4u;
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            mem.WriteU32(c.S2 + 12u, c.V1);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
            c.RA = 0x801A409Cu;
            // The function pointer at 0x80040000 - 14408 is called with A0 = 4 and A1 = 2. Its
            // result, sign-extended from 16 bits, is a record index, and -1 destroys the entity.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto L2;
            }
            // The shifts and adds compute index * 52 (2a + a = 3a, times 4 is 12a, plus a is 13a,
            // times 4 is 52a), so index 3 lands 156 bytes past 0x80080000 + 28652.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            c.A0 = c.S1;
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            // The index goes to +100 and the record address to +124 for step 3, and bit 23
            // (0x800000) is set in the flags at +52 before BO3_UnkPolyFunc2 receives the record.
            mem.WriteU32(c.S2 + 100u, c.A1);
            mem.WriteU32(c.S2 + 124u, c.S1);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52u, c.V0);
            c.RA = 0x801A40ECu;
            BO3_UnkPolyFunc2(c, m);
            c.V0 = 18u;
            // The byte pairs after the coordinate slots at +8, +20, +32 and +44 get (96,224),
            // (127,224), (96,255) and (127,255), the corners of a 32-by-32 span. +50 gets 2, and
            // +38 copies the 140 in +36.
            mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 515u;
            mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
            c.V0 = 96u;
            mem.WriteU8(c.S1 + 36u, (byte)c.V0);
            mem.WriteU8(c.S1 + 12u, (byte)c.V0);
            c.V0 = 127u;
            mem.WriteU8(c.S1 + 48u, (byte)c.V0);
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 224u;
            mem.WriteU8(c.S1 + 25u, (byte)c.V0);
            mem.WriteU8(c.S1 + 13u, (byte)c.V0);
            c.V0 = 255u;
            mem.WriteU8(c.S1 + 49u, (byte)c.V0);
            mem.WriteU8(c.S1 + 37u, (byte)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 36u);
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 38u, (ushort)c.V1);
            // Advancing the step to 3 and falling into L1 makes the first projection happen in the
            // same call as the launch.
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        L1:
            c.RA = 0x801A4154u;
            func_801A9ED0(c, m);
            c.A0 = 1024u;
            c.V0 = mem.ReadU16(c.S2 + 30u);
            c.S1 = mem.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 + 640u;
            mem.WriteU16(c.S2 + 30u, (ushort)c.V0);
            c.RA = 0x801A416Cu;
            // A projection distance of 1024 and a screen offset at the entity's signed (+2, +6)
            // place the projected points around the entity.
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            c.RA = 0x801A417Cu;
            SoTN_main.SetGeomOffset(c, m);
            c.A0 = c.SP + 88u;
            c.S0 = c.SP + 56u;
            c.A1 = c.S0;
            c.RA = 0x801A418Cu;
            // The matrix at SP+56 comes from the vector at SP+88, is rotated about Z by +30 and
            // about X by 704, and is made current. The translation (0, 0, 1024) equals the
            // projection distance set above.
            SoTN_main.RotMatrix(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 30u);
            c.A1 = c.S0;
            c.RA = 0x801A4198u;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = 704u;
            c.A1 = c.S0;
            c.RA = 0x801A41A4u;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = c.S0;
            c.RA = 0x801A41ACu;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.A1 = c.SP + 40u;
            c.V0 = 1024u;
            mem.WriteU32(c.SP + 40u, 0u);
            mem.WriteU32(c.SP + 44u, 0u);
            mem.WriteU32(c.SP + 48u, c.V0);
            c.RA = 0x801A41C8u;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801A41D0u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 4000u;
            c.A1 = 0x80180000u;
            c.A1 = c.A1 + 4008u;
            // RotAverage4 takes vertices at 0x80180000 + 4000, 4008, 4016 and 4024 in A0 to A3 and
            // six stack arguments from SP+16. The record's four coordinate slots receive the
            // projected points; SP+96 and SP+100 take values that are never read back.
            c.V0 = c.S1 + 8u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = c.S1 + 20u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = c.S1 + 32u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.V0 = c.S1 + 44u;
            mem.WriteU32(c.SP + 28u, c.V0);
            c.V0 = c.SP + 96u;
            mem.WriteU32(c.SP + 32u, c.V0);
            c.V0 = c.SP + 100u;
            c.A2 = 0x80180000u;
            c.A2 = c.A2 + 4016u;
            c.A3 = 0x80180000u;
            c.A3 = c.A3 + 4024u;
            mem.WriteU32(c.SP + 36u, c.V0);
            c.RA = 0x801A4224u;
            SoTN_main.RotAverage4(c, m);
            // The sound plays when the global word at 0x80040000 - 13928 plus 2 is a multiple of
            // 8, that is for the values 6, 14, 22 and so on.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 + 2u;
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0)
            {
                c.A0 = 1735u;
                c.RA = 0x801A4248u;
                BO3_PlaySfxPositional(c, m);
            }
            // With a positive velocity at +8, the entity is destroyed once x at +2 reaches 257.
            // With zero or negative velocity, it is destroyed once x drops below 0.
            c.V0 = mem.ReadU32(c.S2 + 8u);
            if ((int)c.V0 > 0)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    goto L3;
                }
            }
            else
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                if ((int)c.V0 >= 0)
                {
                    goto L3;
                }
            }
        }
    L2:
        c.A0 = c.S2;
        c.RA = 0x801A428Cu;
        DestroyEntity_bo3(c, m);
    // This is the single exit for every path: it restores RA and S0 to S2 and releases the frame.
    L3:
        c.RA = mem.ReadU32(c.SP + 124u);
        c.S2 = mem.ReadU32(c.SP + 120u);
        c.S1 = mem.ReadU32(c.SP + 116u);
        c.S0 = mem.ReadU32(c.SP + 112u);
        c.SP = c.SP + 128u;
    }

    /// <summary>
    /// S1 holds the entity. Step 0 claims a record chain, step 1 waits a random delay and then
    /// launches, step 2 moves in two phases while laying a trail, and step 3 waits on every trail
    /// record before destroying the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A42A8(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.V0 = 0x80180000u;
        c.V0 = mem.ReadU32(c.V0 + 3400u);
        c.SP = c.SP - 48u;
        mem.WriteU32(c.SP + 28u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 40u, c.RA);
        mem.WriteU32(c.SP + 36u, c.S3);
        mem.WriteU32(c.SP + 32u, c.S2);
        // S0 is saved on both paths because the common exit at L5 restores it. On the set-bit path
        // A0 still holds the entity for DestroyEntity_bo3.
        c.V0 = c.V0 & 2u;
        if (c.V0 != 0)
        {
            mem.WriteU32(c.SP + 24u, c.S0);
        }
        else
        {
            mem.WriteU32(c.SP + 24u, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L5;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L0;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        goto L5;
                    }
                    goto L3;
                }
                // Step 0 initialises from 0x80180000 + 1380 and calls the pointer at 0x80040000 -
                // 14368 with A0 = A1 = 18. A result of -1 destroys the entity; otherwise the
                // record at index * 52 past 0x80080000 + 28652 goes to +100 and +124, and flag bit
                // 23 is set.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 1380u;
                c.RA = 0x801A4328u;
                BO3_InitializeEntity(c, m);
                c.A0 = 18u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14368u);
                c.A1 = 18u;
                c.RA = 0x801A4340u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L4;
                }
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                mem.WriteU32(c.S1 + 100u, c.A0);
                mem.WriteU32(c.S1 + 124u, c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0)
                {
                    mem.WriteU32(c.S1 + 52u, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S1 + 52u, c.V0);
                    // Each record, followed through the next pointer in its first word until that
                    // pointer is null, gets bytes (32, 40, 192) at +4..+6, (16, 16, 96) at
                    // +16..+18, 152 at +38 and 8 at +50; Interrupts.Poll runs on every pass.
                    c.T0 = 32u;
                    c.A3 = 40u;
                    c.A2 = 192u;
                    c.V0 = 16u;
                    c.A1 = 96u;
                    c.A0 = 152u;
                    c.V1 = 8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU8(c.S0 + 4u, (byte)c.T0);
                        mem.WriteU8(c.S0 + 5u, (byte)c.A3);
                        mem.WriteU8(c.S0 + 6u, (byte)c.A2);
                        mem.WriteU8(c.S0 + 16u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 17u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 18u, (byte)c.A1);
                        mem.WriteU16(c.S0 + 38u, (ushort)c.A0);
                        mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                c.RA = 0x801A43E0u;
                // The delay at +128 is (Random_bo3 & 7) times the word at +48; a random 13 with
                // +48 equal to 10 gives 5 * 10 = 50. Only the low 16 bits of the signed product
                // are stored.
                Random_bo3(c, m);
                c.V1 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 7u;
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.LO;
                mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 128u);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                goto L5;
            }
            // The horizontal distance 92 - (0x80070000 + 12430) - x at +2 is shifted left 16 and
            // divided by 32, rounding toward zero by adding 31 to negatives before the shift. A
            // distance of 10 gives 20480, and 32 such steps add up to 10 << 16; a distance of -10
            // gives -20480.
            c.A0 = 92u;
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430u);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
            c.A0 = c.A0 - c.V1;
            c.V0 = c.A0 - c.V0;
            c.A0 = c.V0 << 16;
            if ((int)c.A0 >= 0)
            {
                c.V0 = c.A0;
            }
            else
            {
                c.V0 = c.A0;
                c.V0 = c.A0 + 31u;
            }
            c.A0 = (uint)((int)c.V0 >> 5);
            // The vertical velocity at +12 starts at 0xFFF7C000, which is -540672.
            c.V1 = 0xFFF70000u;
            c.S0 = mem.ReadU32(c.S1 + 124u);
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = c.V1 | 49152u;
            mem.WriteU32(c.S1 + 8u, c.A0);
            mem.WriteU32(c.S1 + 12u, c.V1);
            // The first record becomes the trail cursor at +160. Both of its coordinate pairs
            // (+8/+10 and +20/+22) start at the entity position, and +50 takes 51; then the timer
            // is set to 32 and the step becomes 2.
            mem.WriteU32(c.S1 + 160u, c.S0);
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 6u);
            c.V0 = 51u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V1 = 32u;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        L0:
            c.V1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L2;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L2;
                    }
                    goto L1;
                }
                // Sub-state 0 adds 16384 to the vertical velocity on each call. From -540672 it
                // reaches 0 after 33 additions, and the 34th makes it positive and moves on to
                // sub-state 1.
                c.RA = 0x801A44CCu;
                func_801A9ED0(c, m);
                c.V0 = mem.ReadU32(c.S1 + 12u);
                c.V0 = c.V0 + 16384u;
                if ((int)c.V0 <= 0)
                {
                    mem.WriteU32(c.S1 + 12u, c.V0);
                    goto L2;
                }
                mem.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                goto L2;
            }
            // The vertical distance 84 - (0x80070000 + 12434) - y at +6 is shifted left 16 and
            // divided by the remaining count at +128, so the velocity at +12 spreads it over the
            // calls left on the timer.
            c.A0 = 84u;
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434u);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 6u);
            c.A0 = c.A0 - c.V1;
            c.V0 = c.A0 - c.V0;
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 128u);
            c.A0 = c.V0 << 16;
            if (c.V1 != 0)
            {
                // The guarded division keeps LO and HI unchanged for a zero divisor and yields
                // 0x80000000 with remainder 0 for 0x80000000 / -1, rather than letting C# throw;
                // both cases then call Bios.Break.
                if (c.A0 == 0x80000000u && c.V1 == uint.MaxValue)
                {
                    c.LO = 0x80000000u;
                    c.HI = 0u;
                }
                else
                {
                    c.LO = (uint)((int)c.A0 / (int)c.V1);
                    c.HI = (uint)((int)c.A0 % (int)c.V1);
                }
            }
            if (c.V1 == 0)
            {
                Bios.Break(c, m);
            }
            c.At = uint.MaxValue;
            if (c.V1 != c.At)
            {
                c.At = 0x80000000u;
            }
            else
            {
                c.At = 0x80000000u;
                if (c.A0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }
            c.V1 = c.LO;
            c.V0 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            mem.WriteU32(c.S1 + 12u, c.V1);
        L1:
            c.RA = 0x801A455Cu;
            func_801A9ED0(c, m);
        L2:
            c.S0 = mem.ReadU32(c.S1 + 160u);
            c.V0 = mem.ReadU16(c.S1 + 2u);
            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 6u);
            c.A0 = 51u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
            // When the decremented timer reaches zero in its low 16 bits, the step becomes 3 and
            // the chain check at L3 runs in the same call.
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V1 = c.V0 - 1u;
            c.V0 = c.V1 << 16;
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto L3;
            }
            // At every count divisible by 4 (28, 24 and so on down to 4 from a start of 32), the
            // cursor moves to the next record. That record's pairs start at the entity, and its
            // +50 takes the 51 still in A0.
            c.V0 = c.V1 & 3u;
            if (c.V0 == 0)
            {
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.S1 + 2u);
                mem.WriteU32(c.S1 + 160u, c.S0);
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6u);
                mem.WriteU16(c.S0 + 50u, (ushort)c.A0);
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
            }
        L3:
            c.S0 = mem.ReadU32(c.S1 + 124u);
            c.V0 = mem.ReadU32(c.S0);
            if (c.V0 == 0)
            {
                c.S3 = 1u;
            }
            else
            {
                c.S3 = 1u;
                c.S2 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    if (c.V0 == c.S2)
                    {
                        c.A0 = c.S0;
                    }
                    else
                    {
                        c.A0 = c.S0;
                        c.A1 = 1u;
                        c.RA = 0x801A460Cu;
                        func_801A2A90(c, m);
                        if (c.V0 == 0)
                        {
                            mem.WriteU16(c.S0 + 50u, (ushort)c.S2);
                        }
                        else
                        {
                            c.S3 = 0u;
                        }
                    }
                    c.S0 = mem.ReadU32(c.S0);
                    c.V0 = mem.ReadU32(c.S0);
                } while (c.V0 != 0);
            }
            // The last record, whose next pointer is zero, is never checked; its pairs are zeroed
            // and +50 is set to 51. If every earlier record was done, or the chain had one record,
            // the entity is destroyed.
            c.V0 = 51u;
            mem.WriteU16(c.S0 + 22u, (ushort)0);
            mem.WriteU16(c.S0 + 10u, (ushort)0);
            mem.WriteU16(c.S0 + 20u, (ushort)0);
            mem.WriteU16(c.S0 + 8u, (ushort)0);
            if (c.S3 == 0)
            {
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                goto L5;
            }
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        // A failed record claim in step 0 also reaches L4, with the entity in A0.
        L4:
            c.A0 = c.S1;
        }
        c.RA = 0x801A4660u;
        DestroyEntity_bo3(c, m);
    // The common exit restores RA and S0 to S3 and releases the 48-byte frame.
    L5:
        c.RA = mem.ReadU32(c.SP + 40u);
        c.S3 = mem.ReadU32(c.SP + 36u);
        c.S2 = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 48u;
    }
}
