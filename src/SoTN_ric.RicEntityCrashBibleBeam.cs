/*
 * Runs one frame of an entity whose record address arrives in A0, using a step value (u16 at
 * offset 44) and a frame counter (u16 at offset 128). Step 0 gets an index through a dispatched
 * call and seeds six linked records from a position table. Step 1 waits for the counter to reach
 * 60, then sets parameters and makes two dispatched calls. Step 2 moves a horizontal offset by a
 * per-frame velocity until a table-based x leaves a range, and step 3 destroys the entity once the
 * counter reaches 120. If the entity is not destroyed, the six records' byte fields are then
 * rewritten from rsin of the counter, their positions from the table plus the offset, and the
 * halved offset is mirrored into the entity.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_ric
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntityCrashBibleBeam(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // The two flags push the step increment and the destroy call to the shared tail, so each
        // branch only decides which outcome applies.
        bool advanceStep = false;
        bool destroy = false;
        // S0–S7 and RA are spilled to a 56-byte frame because the helper and dispatched calls
        // below may overwrite them; the matching reloads at the end hand the caller its values
        // back.
        c.SP = c.SP - 56u;
        memory.WriteU32(c.SP + 24u, c.S2);
        // S2 keeps the entity address for the whole method, since A0 is reused as an argument for
        // every call.
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 48u, c.RA);
        memory.WriteU32(c.SP + 44u, c.S7);
        memory.WriteU32(c.SP + 40u, c.S6);
        memory.WriteU32(c.SP + 36u, c.S5);
        memory.WriteU32(c.SP + 32u, c.S4);
        memory.WriteU32(c.SP + 28u, c.S3);
        memory.WriteU32(c.SP + 20u, c.S1);
        memory.WriteU32(c.SP + 16u, c.S0);
        c.V1 = memory.ReadU16(c.S2 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            // The counter is incremented and then compared as a signed 16-bit value: 59 becomes
            // 60, the test fails, and the else path runs once.
            c.V0 = memory.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 60 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.S7 = 0u;
            }
            else
            {
                c.S7 = 0u;
                c.A0 = c.S2;
                c.V0 = 17u;
                // Field 176 is set to 17 before RicSetSubweaponParams, which receives the entity
                // in A0.
                memory.WriteU16(c.S2 + 176u, (ushort)c.V0);
                c.RA = 2148984364u;
                SoTN_ric.RicSetSubweaponParams(c, m);
                // S0 holds the address of a function-pointer slot and survives the calls, so the
                // slot is read again before each dispatch instead of trusting V0.
                c.S0 = 2147745792u;
                c.S0 = c.S0 - 14372u;
                c.V0 = memory.ReadU32(c.S0);
                c.A0 = 1583u;
                c.RA = 2148984388u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.S0);
                c.A0 = 1589u;
                c.RA = 2148984404u;
                Dispatcher.Call(c, m, c.V0);
                advanceStep = true;
            }
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    // The dispatched call gets A0 = 3 and A1 = 6, and its result is sign-extended
                    // from 16 bits. A result of -1 is still stored at offset 100, and the entity
                    // is then destroyed without seeding any records.
                    c.A0 = 3u;
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14408u);
                    c.A1 = 6u;
                    c.RA = 2148984048u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = uint.MaxValue;
                    if (c.V0 == c.V1)
                    {
                        memory.WriteU32(c.S2 + 100u, c.V0);
                        destroy = true;
                    }
                    else
                    {
                        memory.WriteU32(c.S2 + 100u, c.V0);
                        // Field 20 picks the direction: zero gives velocity 16 and starting offset
                        // 2, nonzero gives -16 and -2; both are stored as u16 at 124 and 126.
                        c.V1 = memory.ReadU16(c.S2 + 20u);
                        c.V0 = 75628544u;
                        if (c.V1 == 0u)
                        {
                            memory.WriteU32(c.S2 + 52u, c.V0);
                            c.V0 = 16u;
                            memory.WriteU16(c.S2 + 124u, (ushort)c.V0);
                            c.V0 = 2u;
                        }
                        else
                        {
                            memory.WriteU32(c.S2 + 52u, c.V0);
                            c.V0 = 4294967280u;
                            memory.WriteU16(c.S2 + 124u, (ushort)c.V0);
                            c.V0 = 4294967294u;
                        }
                        memory.WriteU16(c.S2 + 126u, (ushort)c.V0);
                        c.S4 = 0u;
                        c.A2 = 194u;
                        c.A1 = 1077u;
                        c.V0 = memory.ReadU32(c.S2 + 100u);
                        c.A0 = 0u;
                        // The shifts and adds compute index × 52 (2v+v=3v, ×4=12v, +v=13v,
                        // ×4=52v), so index 3 selects the record 156 bytes past the table base.
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V0 = 2148007936u;
                        c.V0 = c.V0 + 28652u;
                        c.S1 = c.V1 + c.V0;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            // S3 is (i + 2) mod 6 for i in 0..5: i = 4 gives 6, which wraps to 0,
                            // and i = 5 gives 1.
                            c.S3 = c.S4 + 2u;
                            c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.S3 = c.S4 - 4u;
                            }
                            // Table entries are 4 bytes long, with x at 22676 and y at 22678 from
                            // the base; A0 steps through entry i while S3 × 4 selects the
                            // neighbouring entry.
                            c.At = 2148990976u;
                            c.At = c.At + c.A0;
                            c.V0 = memory.ReadU16(c.At + 22676u);
                            memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
                            memory.WriteU16(c.S1 + 8u, (ushort)c.V0);
                            c.At = 2148990976u;
                            c.At = c.At + c.A0;
                            c.V0 = memory.ReadU16(c.At + 22678u);
                            c.V1 = c.S3 << 2;
                            memory.WriteU16(c.S1 + 22u, (ushort)c.V0);
                            memory.WriteU16(c.S1 + 10u, (ushort)c.V0);
                            c.At = 2148990976u;
                            c.At = c.At + c.V1;
                            c.V0 = memory.ReadU16(c.At + 22676u);
                            c.S4 = c.S4 + 1u;
                            memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
                            memory.WriteU16(c.S1 + 32u, (ushort)c.V0);
                            c.At = 2148990976u;
                            c.At = c.At + c.V1;
                            c.V0 = memory.ReadU16(c.At + 22678u);
                            // The constants 194 and 1077 are written into every record during
                            // seeding and are not touched by the per-frame update.
                            memory.WriteU16(c.S1 + 38u, (ushort)c.A2);
                            memory.WriteU16(c.S1 + 50u, (ushort)c.A1);
                            memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
                            memory.WriteU16(c.S1 + 34u, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S4 < 6 ? 1 : 0);
                            // The u32 at offset 0 of each record links to the next one. It is read
                            // only after the record's writes, so the six passes walk six records
                            // in the chain.
                            c.S1 = memory.ReadU32(c.S1);
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                            c.A0 = c.A0 + 4u;
                        }
                        c.A0 = c.A0 + 4u;
                        advanceStep = true;
                    }
                }
                else
                {
                    c.A0 = 3u;
                    c.S7 = 0u;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    // Step 2 adds the velocity at 124 to the offset at 126 and tests the sum of
                    // the offset and the signed x of table entry 1.
                    c.V0 = 3u;
                    c.V1 = memory.ReadU16(c.S2 + 128u);
                    c.V0 = memory.ReadU16(c.S2 + 126u);
                    c.A0 = memory.ReadU16(c.S2 + 124u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    memory.WriteU16(c.S2 + 126u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    memory.WriteU16(c.S2 + 128u, (ushort)c.V1);
                    c.V1 = 2148990976u;
                    // The unsigned test S3 + 80 < 417 keeps the step only for S3 in -80..336: 336
                    // gives 416 and stays, 337 gives 417 and advances, and -81 wraps to a huge
                    // value and advances.
                    c.V1 = (uint)(short)memory.ReadU16(c.V1 + 22680u);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.S3 = c.V1 + c.V0;
                    c.V0 = c.S3 + 80u;
                    c.V0 = (uint)(c.V0 < 417u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.S7 = 0u;
                    }
                    else
                    {
                        c.S7 = 0u;
                        advanceStep = true;
                    }
                }
                else
                {
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.S7 = 0u;
                        // The counter is not reset between steps, so step 3 ends when the running
                        // count reaches 120, not 120 frames after the step began.
                        c.V0 = memory.ReadU16(c.S2 + 128u);
                        c.V0 = c.V0 + 1u;
                        memory.WriteU16(c.S2 + 128u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 120 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            destroy = true;
                        }
                    }
                    else
                    {
                        c.S7 = 0u;
                    }
                }
            }
        }
        // Every path that reaches the update below has already zeroed S7, which the loop then uses
        // as a running maximum.
        if (advanceStep)
        {
            c.V0 = memory.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
            c.S7 = 0u;
        }
        if (destroy)
        {
            c.A0 = c.S2;
            c.RA = 2148984540u;
            SoTN_ric.DestroyEntity_ric(c, m);
        }
        else
        {
            c.S4 = 0u;
            // S5 and S6 point at the y and x of table entry i and move forward 4 bytes each pass,
            // alongside the S1 chain walk.
            c.S5 = 2148990976u;
            c.S5 = c.S5 + 22678u;
            c.V0 = memory.ReadU32(c.S2 + 100u);
            c.S6 = c.S5 - 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S1 = c.V1 + c.V0;
            while (true)
            {
                Interrupts.Poll(c, m);
                // S0 = i × 256 offsets the rsin phase per record. The neighbour index S3 uses the
                // same (i + 2) mod 6 wrap as the seeding loop.
                c.S3 = c.S4 + 2u;
                c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.S0 = c.S4 << 8;
                }
                else
                {
                    c.S0 = c.S4 << 8;
                    c.S3 = c.S4 - 4u;
                }
                // The angle is counter × 20 + i × 256; with counter 3 and i = 1 the argument is
                // 316. The other calls use multipliers 15 and 10.
                c.V0 = (uint)(short)memory.ReadU16(c.S2 + 128u);
                c.A0 = c.V0 << 2;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.S0;
                c.RA = 2148984652u;
                SoTN_main.rsin(c, m);
                // Each result is turned into |(v × 96) >> 12|: v = 4096 gives 96 and v = -2048
                // gives 48. The byte is written to two fields of the record.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 5;
                c.V1 = (uint)((int)c.V1 >> 12);
                if ((int)c.V1 < 0)
                {
                    c.V1 = 0u - c.V1;
                }
                memory.WriteU8(c.S1 + 16u, (byte)c.V1);
                memory.WriteU8(c.S1 + 4u, (byte)c.V1);
                c.V0 = (uint)(short)memory.ReadU16(c.S2 + 128u);
                c.A0 = c.V0 << 4;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 + c.S0;
                c.RA = 2148984712u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 5;
                c.V1 = (uint)((int)c.V1 >> 12);
                if ((int)c.V1 < 0)
                {
                    c.V1 = 0u - c.V1;
                }
                memory.WriteU8(c.S1 + 17u, (byte)c.V1);
                memory.WriteU8(c.S1 + 5u, (byte)c.V1);
                c.V0 = (uint)(short)memory.ReadU16(c.S2 + 128u);
                c.A0 = c.V0 << 2;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 1;
                c.A0 = c.A0 + c.S0;
                c.RA = 2148984776u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 5;
                c.V1 = (uint)((int)c.V1 >> 12);
                if ((int)c.V1 < 0)
                {
                    c.V1 = 0u - c.V1;
                }
                memory.WriteU8(c.S1 + 18u, (byte)c.V1);
                memory.WriteU8(c.S1 + 6u, (byte)c.V1);
                // The second three bytes use the neighbour's phase (S3 × 256) with multipliers 15,
                // 10 and 20, so the two ends of a record vary separately.
                c.V0 = (uint)(short)memory.ReadU16(c.S2 + 128u);
                c.S0 = c.S3 << 8;
                c.A0 = c.V0 << 4;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 + c.S0;
                c.RA = 2148984836u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 5;
                c.V1 = (uint)((int)c.V1 >> 12);
                if ((int)c.V1 < 0)
                {
                    c.V1 = 0u - c.V1;
                }
                memory.WriteU8(c.S1 + 40u, (byte)c.V1);
                memory.WriteU8(c.S1 + 28u, (byte)c.V1);
                c.V0 = (uint)(short)memory.ReadU16(c.S2 + 128u);
                c.A0 = c.V0 << 2;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 1;
                c.A0 = c.A0 + c.S0;
                c.RA = 2148984900u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 5;
                c.V1 = (uint)((int)c.V1 >> 12);
                if ((int)c.V1 < 0)
                {
                    c.V1 = 0u - c.V1;
                }
                memory.WriteU8(c.S1 + 41u, (byte)c.V1);
                memory.WriteU8(c.S1 + 29u, (byte)c.V1);
                c.V0 = (uint)(short)memory.ReadU16(c.S2 + 128u);
                c.A0 = c.V0 << 2;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.S0;
                c.RA = 2148984964u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 5;
                c.V1 = (uint)((int)c.V1 >> 12);
                if ((int)c.V1 < 0)
                {
                    c.V1 = 0u - c.V1;
                }
                memory.WriteU8(c.S1 + 42u, (byte)c.V1);
                memory.WriteU8(c.S1 + 30u, (byte)c.V1);
                // Fields 20/22/10 take entry i's position and fields 44/46/34 take entry S3's.
                // Only 8 and 32 add the current offset at 126, so those x values slide while the
                // others stay fixed.
                c.V0 = memory.ReadU16(c.S6);
                memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S5);
                c.A0 = c.S3 << 2;
                memory.WriteU16(c.S1 + 22u, (ushort)c.V0);
                memory.WriteU16(c.S1 + 10u, (ushort)c.V0);
                c.At = 2148990976u;
                c.At = c.At + c.A0;
                c.V0 = memory.ReadU16(c.At + 22676u);
                memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.At = 2148990976u;
                c.At = c.At + c.A0;
                c.V0 = memory.ReadU16(c.At + 22678u);
                memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
                memory.WriteU16(c.S1 + 34u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S6);
                c.V1 = memory.ReadU16(c.S2 + 126u);
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S1 + 8u, (ushort)c.V0);
                c.At = 2148990976u;
                c.At = c.At + c.A0;
                c.V0 = memory.ReadU16(c.At + 22676u);
                c.V1 = memory.ReadU16(c.S2 + 126u);
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S1 + 32u, (ushort)c.V0);
                // The sign-extended S7 is compared with |y of entry i|, and S7 takes the larger
                // value; after six passes it holds the largest |y|.
                c.V0 = c.S7 << 16;
                c.V1 = (uint)(short)memory.ReadU16(c.S5);
                c.V0 = (uint)((int)c.V0 >> 16);
                if ((int)c.V1 < 0)
                {
                    c.V1 = 0u - c.V1;
                }
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.S5 = c.S5 + 4u;
                }
                else
                {
                    c.S5 = c.S5 + 4u;
                    c.S7 = c.V1;
                }
                c.S1 = memory.ReadU32(c.S1);
                c.S4 = c.S4 + 1u;
                c.V0 = (uint)((int)c.S4 < 6 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S6 = c.S6 + 4u;
            }
            c.S6 = c.S6 + 4u;
            // The offset is halved rounding toward zero: adding the sign bit before the arithmetic
            // shift turns -5 into -2, and 5 gives 2.
            c.V0 = memory.ReadU16(c.S2 + 126u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = memory.ReadU16(c.S2 + 20u);
            // A nonzero field 20 negates the halved offset. Because that direction starts with a
            // negative offset, the stored value comes out positive.
            if (c.V0 == 0u)
            {
                c.A0 = c.V1;
            }
            else
            {
                c.A0 = c.V1;
                c.A0 = 0u - c.V1;
            }
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = memory.ReadU8(c.S2 + 6u);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            // The signed result goes to offset 16, and its absolute value, truncated to a byte,
            // goes to 70.
            memory.WriteU16(c.S2 + 16u, (ushort)c.A0);
            memory.WriteU8(c.S2 + 70u, (byte)c.V0);
            // Field 71 gets the largest |y| minus the byte at offset 6, truncated to 8 bits, so a
            // negative difference wraps.
            c.V1 = c.S7 - c.V1;
            memory.WriteU8(c.S2 + 71u, (byte)c.V1);
        }
        // The reloads mirror the spills at entry, and SP is raised by the same 56 bytes, leaving
        // the stack as the caller left it.
        c.RA = memory.ReadU32(c.SP + 48u);
        c.S7 = memory.ReadU32(c.SP + 44u);
        c.S6 = memory.ReadU32(c.SP + 40u);
        c.S5 = memory.ReadU32(c.SP + 36u);
        c.S4 = memory.ReadU32(c.SP + 32u);
        c.S3 = memory.ReadU32(c.SP + 28u);
        c.S2 = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 56u;
    }
}
