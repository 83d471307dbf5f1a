/*
 * Four entity and text routines share one calling convention: each takes its inputs in CpuContext
 * registers (an entity pointer or string pointer in A0), reads and writes game memory through
 * PSMemory, and keeps callee-saved registers in a frame it carves from c.SP and restores before
 * returning. EntityEnemyBlood_st0 uses the 16-bit step at entity +0x2C. At step 0 it claims a slot
 * from a dispatched allocator and seeds twelve 0x34-byte records for that slot. At step 1 it moves
 * the entity and animates those same records, using the slot it saved at +0x64.
 * EntityRoomForeground_st0 configures an entity from a 20-byte table entry, BottomCornerText_st0
 * turns an escaped byte string into a chain of linked records, and EntityClouds_st0 lets two
 * pre-hooks veto its implementation.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Recompiled;
using int32_t = System.Int32;
using int64_t = System.Int64;
using int8_t = System.SByte;
using uint32_t = System.UInt32;
using uint64_t = System.UInt64;
using uint8_t = System.Byte;

namespace Recompiled;
public static partial class SoTN_st0
{
    /// <summary>
    /// Spawns and then animates a burst of twelve records tied to one entity, and destroys the
    /// entity when no slot is free or its countdown runs out.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityEnemyBlood_st0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Reserves 0x28 bytes and saves S0–S4 and RA at +0x10..+0x24; the epilogue reads the same
        // slots back, so any change to this layout must be made in both places.
        c.SP = c.SP - 0x28;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = (uint32_t)c.A0;
        mem.WriteU32(c.SP + 0x24, c.RA);
        mem.WriteU32(c.SP + 0x20, c.S4);
        mem.WriteU32(c.SP + 0x1C, c.S3);
        mem.WriteU32(c.SP + 0x18, c.S2);
        mem.WriteU32(c.SP + 0x10, c.S0);
        // The step value selects the path: 0 initialises, 1 updates, and any other value only
        // restores registers.
        c.V1 = mem.ReadU16(c.S1 + 0x2C);
        if (c.V1 == 0)
        {
            c.V0 = 0x1;
            c.A0 = 0x11;
            c.V0 = 0x80040000;
            // 0x80040000 + 0xFFFFC7E0 wraps to 0x8003C7E0; the function pointer stored there is
            // called with A0 = 0x11 and A1 = 0xC, and its low 16 bits are sign-extended by the
            // shift pair, so 0xFFFF becomes -1.
            c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7E0);
            c.A1 = 0xC;
            c.RA = 0x801BA294;
            Dispatcher.Call(c, mem, c.V0);
            c.V0 = (uint32_t)((uint32_t)c.V0 << 16);
            c.S2 = (uint32_t)(((int)(uint32_t)c.V0) >> 16);
            c.V0 = 0xFFFFFFFF;
            // A result of -1 means no slot was handed out, so the entity is removed and no records
            // are written.
            if (c.S2 == c.V0)
            {
                c.A0 = c.S1;
                c.RA = 0x801BA498;
                DestroyEntity_st0(c, mem);
            }
            else
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x580;
                c.S3 = 0x300;
                c.RA = 0x801BA2B8;
                InitializeEntity_st0(c, mem);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x701E;
                // The shift-and-add sequence multiplies the slot by 3, 12, 13 and then 52 (0x34),
                // the record stride. For example, slot 2 gives 0x68, so S0 = 0x80087086; the
                // fields below are written at negative offsets from this anchor.
                c.V0 = (uint32_t)(c.S2 << 1);
                c.V0 = c.V0 + c.S2;
                c.V0 = (uint32_t)((uint32_t)c.V0 << 2);
                c.V0 = c.V0 + c.S2;
                // The slot is kept at +0x64 because step 1 rebuilds its record pointer from it.
                mem.WriteU32(c.S1 + 0x64, c.S2);
                c.S2 = 0xC;
                c.V0 = (uint32_t)((uint32_t)c.V0 << 2);
                c.S0 = c.V0 + c.A0;
                // S4 (entity +0x30) picks one of two angle formulas inside the loop and one of two
                // drift directions after it. S3 starts at 0x300 and drops 0x40 per record.
                c.S4 = (uint32_t)mem.ReadU16(c.S1 + 0x30);
                c.V0 = 0x1;
                // +0x3C = 1 enables movement in step 1, and +0x7C = 0x30 is the lifetime countdown
                // that step 1 decrements.
                mem.WriteU16(c.S1 + 0x3C, (ushort)c.V0);
                c.V0 = 0x30;
                mem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
                c.V0 = 0x8;
                mem.WriteU8(c.S1 + 0x47, (uint8_t)c.V0);
                c.V0 = 0xC0;
                mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S1 + 0x34);
                c.V1 = 0x800000;
                mem.WriteU16(c.S1 + 0x54, 0);
                mem.WriteU8(c.S1 + 0x46, 0);
                c.V0 = (uint32_t)(c.V0 | c.V1);
                // Sets bit 0x800000 in the word at +0x34 and keeps its other bits.
                mem.WriteU32(c.S1 + 0x34, c.V0);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    c.RA = 0x801BA324;
                    Random_st0(c, mem);
                    c.V0 = (uint32_t)(c.V0 & 0x7);
                    // (rand & 7) - 5 spans -5..+2, so each record starts within a few units of
                    // entity +0x2 (stored at -0x2A) and of entity +0x6 (stored at -0x28).
                    c.V1 = (uint32_t)mem.ReadU16(c.S1 + 0x2);
                    c.V0 = c.V0 - 0x5;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S0 - 0x2A, (ushort)c.V1);
                    c.RA = 0x801BA33C;
                    Random_st0(c, mem);
                    c.V1 = 0x4;
                    c.V0 = (uint32_t)(c.V0 & 0x7);
                    c.A0 = (uint32_t)mem.ReadU16(c.S1 + 0x6);
                    c.V0 = c.V0 - 0x5;
                    // Clears the two 32-bit accumulators at -0x22 and -0x1E and sets both counter
                    // bytes at -0x26 and -0x25 to 4; step 1 counts these down.
                    mem.WriteU32(c.S0 - 0x22, 0);
                    mem.WriteU32(c.S0 - 0x1E, 0);
                    mem.WriteU8(c.S0 - 0x26, (uint8_t)c.V1);
                    mem.WriteU8(c.S0 - 0x25, (uint8_t)c.V1);
                    c.A0 = c.A0 + c.V0;
                    // The second coordinate is stored before the call, and A0 is then rebuilt as
                    // the angle argument. Across the twelve records S3 runs 0x300 down to 0x40, so
                    // S4 == 0 gives 0x840..0xB00 and S4 != 0 gives 0xD00..0xFC0.
                    if (c.S4 == 0)
                    {
                        mem.WriteU16(c.S0 - 0x28, (ushort)c.A0);
                        c.RA = 0x801BA380;
                        Random_st0(c, mem);
                        c.A0 = (uint32_t)(0xB40 - c.S3);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 - 0x28, (ushort)c.A0);
                        c.RA = 0x801BA370;
                        Random_st0(c, mem);
                        c.A0 = (uint32_t)(c.S3 + 0xCC0);
                    }
                    // A1 = ((rand & 0xF) << 4) + 0x180, a value from 0x180 to 0x270 in steps of
                    // 0x10.
                    c.V0 = (uint32_t)(c.V0 & 0xF);
                    c.V0 = (uint32_t)((uint32_t)c.V0 << 4);
                    c.A1 = c.V0 + 0x180;
                    c.RA = 0x801BA398;
                    UnkEntityFunc0_st0(c, mem);
                    // The values UnkEntityFunc0_st0 leaves at entity +0x8 and +0xC are copied into
                    // the record at -0x1A and -0x16.
                    c.V0 = mem.ReadU32(c.S1 + 0x8);
                    mem.WriteU32(c.S0 - 0x1A, c.V0);
                    c.V0 = mem.ReadU32(c.S1 + 0xC);
                    c.A0 = mem.ReadU32(c.S0 - 0x1A);
                    // For a negative value, 0x3F is added before the arithmetic shift by 6 so the
                    // division truncates toward zero. For example, -0x41 becomes -1, and the
                    // negated result stored at -0xA is 1.
                    if ((int)c.A0 >= 0)
                    {
                        mem.WriteU32(c.S0 - 0x16, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.S0 - 0x16, c.V0);
                        c.A0 = (uint32_t)(c.A0 + 0x3F);
                    }
                    // The signed multiply by 0x2AAAAAAB, followed by HI >> 3 and subtraction of
                    // the sign bit, divides by 48 with truncation. For example, 0x3000 gives
                    // 0x100, so -0x6 receives 0xC00 - 0x100 = 0xB00.
                    c.V0 = 0x2AAA0000;
                    c.V1 = mem.ReadU32(c.S0 - 0x16);
                    c.V0 = c.V0 | 0xAAAB;
                    long t45 = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint32_t)t45;
                    c.HI = (uint32_t)(t45 >> 32);
                    c.S3 = c.S3 - 0x40;
                    c.S2 = c.S2 - 0x1;
                    c.V0 = (uint32_t)(((int)c.A0) >> 6);
                    c.V0 = (uint32_t)(0 - c.V0);
                    c.V1 = (uint32_t)(((int)c.V1) >> 31);
                    mem.WriteU32(c.S0 - 0xA, c.V0);
                    c.V0 = (uint32_t)c.HI;
                    c.V0 = (uint32_t)(((int)c.V0) >> 3);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = (uint32_t)(0 - c.V0);
                    c.V0 = c.V0 + 0xC00;
                    mem.WriteU32(c.S0 - 0x6, c.V0);
                    c.RA = 0x801BA400;
                    Random_st0(c, mem);
                    c.V0 = (uint32_t)(c.V0 & 0x7);
                    // (rand & 7) + 7 gives 7..14, written both to the countdown at -0x12 and to
                    // its reload value at -0x10.
                    c.V0 = c.V0 + 0x7;
                    mem.WriteU16(c.S0 - 0x10, (ushort)c.V0);
                    mem.WriteU16(c.S0 - 0x12, (ushort)c.V0);
                    c.V0 = 0x80;
                    // The remaining setup writes fixed bytes, copies entity +0x24 (0xC0, set
                    // above) into -0xC, and writes 2 at offset 0.
                    mem.WriteU8(c.S0 - 0x2E, (uint8_t)c.V0);
                    c.V0 = 0x10;
                    mem.WriteU8(c.S0 - 0x2C, (uint8_t)c.V0);
                    mem.WriteU8(c.S0 - 0x2D, 0);
                    c.V1 = (uint32_t)mem.ReadU16(c.S1 + 0x24);
                    c.V0 = 0x2;
                    mem.WriteU16(c.S0, (ushort)c.V0);
                    // The loop exits before S0 is advanced, so S0 is never moved past the twelfth
                    // record.
                    if (c.S2 == 0)
                    {
                        mem.WriteU16(c.S0 - 0xC, (ushort)c.V1);
                        break;
                    }
                    mem.WriteU16(c.S0 - 0xC, (ushort)c.V1);
                    c.S0 = c.S0 + 0x34;
                }
                // Drift is chosen from S4: 0xFFFEC000 with +0x80 = 0x200, or 0x14000 with +0x80 =
                // -0x200. Because step 1 adds +0x80 to +0x8 each frame, the motion in either
                // direction shrinks toward zero.
                if (c.S4 == 0)
                {
                    c.V0 = 0x10000;
                    c.V0 = 0xFFFE0000;
                    c.V0 = c.V0 | 0xC000;
                    mem.WriteU32(c.S1 + 0x8, c.V0);
                    c.V0 = 0x200;
                }
                else
                {
                    c.V0 = 0x10000;
                    c.V0 = c.V0 | 0x4000;
                    mem.WriteU32(c.S1 + 0x8, c.V0);
                    c.V0 = 0xFFFFFE00;
                }
                mem.WriteU32(c.S1 + 0x80, c.V0);
                mem.WriteU32(c.S1 + 0xC, 0);
            }
        }
        else
        {
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                // The decrement wraps within 16 bits. Starting from the 0x30 written at step 0,
                // the 48th call reaches zero and destroys the entity.
                c.V0 = (uint32_t)mem.ReadU16(c.S1 + 0x7C);
                c.V0 = c.V0 - 0x1;
                mem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
                c.V0 &= 0xFFFF;
                if (c.V0 == 0)
                {
                    c.A0 = c.S1;
                    c.RA = 0x801BA498;
                    DestroyEntity_st0(c, mem);
                }
                else
                {
                    // When +0x3C is clear, movement is skipped entirely and only the record update
                    // below runs.
                    c.V0 = (uint32_t)mem.ReadU16(c.S1 + 0x3C);
                    if (c.V0 == 0)
                    {
                        c.V1 = 0x2000000;
                    }
                    else
                    {
                        c.V1 = 0x2000000;
                        c.V0 = 0x80070000;
                        // Movement continues only while bit 0x2000000 of the word at 0x80072F2C is
                        // set. Otherwise +0x3C is cleared, which stops movement for later calls as
                        // well.
                        c.V0 = mem.ReadU32(c.V0 + 0x2F2C);
                        c.V0 = (uint32_t)(c.V0 & c.V1);
                        if (c.V0 == 0)
                        {
                            c.A0 = c.S1;
                            mem.WriteU16(c.S1 + 0x3C, 0);
                        }
                        else
                        {
                            c.A0 = c.S1;
                            // Adds the per-frame change at +0x80 to +0x8 and keeps the old +0x2 in
                            // S0 so the distance moved by MoveEntity_st0 can be measured.
                            c.V0 = mem.ReadU32(c.S1 + 0x8);
                            c.V1 = mem.ReadU32(c.S1 + 0x80);
                            c.S0 = (uint32_t)mem.ReadU16(c.S1 + 0x2);
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32(c.S1 + 0x8, c.V0);
                            c.RA = 0x801BA4E0;
                            MoveEntity_st0(c, mem);
                            c.V0 = (uint32_t)mem.ReadU16(c.S1 + 0x2);
                            // The sign is tested on the low 16 bits only. For example, old 3 and
                            // new 5 give -2, which is negated to 2.
                            c.V1 = c.S0 - c.V0;
                            c.V0 = (uint32_t)(c.V1 << 16);
                            if ((int)c.V0 >= 0)
                            {
                                c.S0 = c.V1;
                            }
                            else
                            {
                                c.S0 = c.V1;
                                c.S0 = (uint32_t)(0 - c.V1);
                            }
                            c.V0 = (uint32_t)mem.ReadU16(c.S1 + 0x7C);
                            // While more than 16 counts remain at +0x7C, the distance is added to
                            // +0x7E, and +0x46 and +0x47 are derived from it; for example, 0x7E =
                            // 20 gives 10 and 13. At 16 or fewer, movement is switched off.
                            c.V0 = (uint32_t)(c.V0 < 0x11 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = (uint32_t)mem.ReadU16(c.S1 + 0x7E);
                                c.V0 = c.S0 + c.V0;
                                mem.WriteU16(c.S1 + 0x7E, (ushort)c.V0);
                                c.V0 = (uint32_t)mem.ReadU16(c.S1 + 0x7E);
                                c.V1 = (uint32_t)mem.ReadU16(c.S1 + 0x7E);
                                c.V0 = c.V0 >> 1;
                                c.V1 = c.V1 >> 2;
                                c.V1 = c.V1 + 0x8;
                                mem.WriteU8(c.S1 + 0x46, (uint8_t)c.V0);
                                mem.WriteU8(c.S1 + 0x47, (uint8_t)c.V1);
                            }
                            else
                            {
                                mem.WriteU16(c.S1 + 0x3C, 0);
                            }
                            // When byte +0x48 is set, the 16-bit global at 0x80072F76 acts as a
                            // once-only latch. The first time, the latch is set, 8 is written to
                            // 0x80072F78, and the pointer at 0x8003C864 is called with 0x3C and 4;
                            // a nonzero return doubles that 8 to 16.
                            c.V0 = (uint32_t)mem.ReadU8(c.S1 + 0x48);
                            if (c.V0 != 0)
                            {
                                c.V1 = 0x80070000;
                                c.V1 = c.V1 + 0x2F76;
                                c.V0 = (uint32_t)mem.ReadU16(c.V1);
                                if (c.V0 != 0)
                                {
                                    c.A0 = 0x3C;
                                }
                                else
                                {
                                    c.A0 = 0x3C;
                                    c.V0 = 0x1;
                                    mem.WriteU16(c.V1, (ushort)c.V0);
                                    c.V1 = 0x80040000;
                                    c.V1 = mem.ReadU32(c.V1 + 0xFFFFC864);
                                    c.V0 = 0x8;
                                    c.At = 0x80070000;
                                    mem.WriteU16(c.At + 0x2F78, (ushort)c.V0);
                                    c.A1 = 0x4;
                                    c.RA = 0x801BA590;
                                    Dispatcher.Call(c, mem, c.V1);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 0x80070000;
                                        c.V0 = mem.ReadU16(c.V0 + 0x2F78);
                                        c.V0 = (uint32_t)((uint32_t)c.V0 << 1);
                                        c.At = 0x80070000;
                                        mem.WriteU16(c.At + 0x2F78, (ushort)c.V0);
                                    }
                                }
                                // The 32-bit counter at 0x80072F30 is incremented and movement is
                                // stopped on every frame where +0x48 is set, whether or not the
                                // latch was already taken.
                                c.V1 = 0x80070000;
                                c.V1 = c.V1 + 0x2F30;
                                c.V0 = mem.ReadU32(c.V1);
                                c.V0 = c.V0 + 0x1;
                                mem.WriteU32(c.V1, c.V0);
                                mem.WriteU16(c.S1 + 0x3C, 0);
                            }
                        }
                    }
                    // A2 = 0x8008700C + slot * 0x34, which is 0x12 below the step-0 anchor for the
                    // same slot. So A2 + 0x8 here is S0 - 0xA there, and A2 is the countdown at S0
                    // - 0x12.
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 + 0x700C;
                    c.V1 = (uint32_t)mem.ReadU32(c.S1 + 0x64);
                    c.S2 = 0xC;
                    c.V0 = (uint32_t)(c.V1 << 1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint32_t)((uint32_t)c.V0 << 2);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint32_t)((uint32_t)c.V0 << 2);
                    c.A2 = c.V0 + c.A0;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, mem);
                        // The 16-bit values at -0x18 and -0x16 are written into -0xE and -0xA,
                        // which share bytes with the 32-bit words at -0x10 and -0xC. The rates at
                        // -0x8 and -0x4 then grow by the constants at +0x8 and +0xC, and the words
                        // grow by the rates. Reading -0xE and -0xA back keeps the whole part in 16
                        // bits while the word carries the rest; reordering these steps breaks the
                        // sync.
                        c.V0 = (uint32_t)mem.ReadU16(c.A2 - 0x18);
                        c.V1 = (uint32_t)mem.ReadU16(c.A2 - 0x16);
                        c.A0 = (uint32_t)mem.ReadU32(c.A2 + 0x8);
                        c.A1 = (uint32_t)mem.ReadU32(c.A2 + 0xC);
                        mem.WriteU16(c.A2 - 0xE, (ushort)c.V0);
                        c.V0 = (uint32_t)mem.ReadU32(c.A2 - 0x8);
                        mem.WriteU16(c.A2 - 0xA, (ushort)c.V1);
                        c.V1 = (uint32_t)mem.ReadU32(c.A2 - 0x4);
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU32(c.A2 - 0x8, c.V0);
                        c.V0 = (uint32_t)mem.ReadU32(c.A2 - 0x10);
                        c.A0 = (uint32_t)mem.ReadU32(c.A2 - 0x8);
                        c.V1 = c.V1 + c.A1;
                        mem.WriteU32(c.A2 - 0x4, c.V1);
                        c.V1 = (uint32_t)mem.ReadU32(c.A2 - 0xC);
                        c.A1 = (uint32_t)mem.ReadU32(c.A2 - 0x4);
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU32(c.A2 - 0x10, c.V0);
                        c.A0 = (uint32_t)mem.ReadU16(c.A2 - 0xE);
                        c.V0 = (uint32_t)mem.ReadU16(c.A2);
                        c.V1 = c.V1 + c.A1;
                        mem.WriteU32(c.A2 - 0xC, c.V1);
                        c.V1 = (uint32_t)mem.ReadU16(c.A2 - 0xA);
                        // When the countdown hits zero and byte -0x14 is nonzero, both counter
                        // bytes drop by one (adding 0xFF to a byte is -1), and the countdown
                        // reloads from +0x2. If -0x14 is already zero, the countdown is not
                        // reloaded and wraps past 0xFFFF.
                        c.V0 = c.V0 - 0x1;
                        mem.WriteU16(c.A2, (ushort)c.V0);
                        c.V0 = (uint32_t)((uint32_t)c.V0 << 16);
                        mem.WriteU16(c.A2 - 0x18, (ushort)c.A0);
                        if (c.V0 != 0)
                        {
                            mem.WriteU16(c.A2 - 0x16, (ushort)c.V1);
                        }
                        else
                        {
                            mem.WriteU16(c.A2 - 0x16, (ushort)c.V1);
                            c.V0 = (uint32_t)mem.ReadU8(c.A2 - 0x14);
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint32_t)mem.ReadU8(c.A2 - 0x13);
                                c.V1 = (uint32_t)mem.ReadU8(c.A2 - 0x14);
                                c.V0 = c.V0 - 0x1;
                                c.V1 = c.V1 + 0xFF;
                                mem.WriteU8(c.A2 - 0x14, (uint8_t)c.V1);
                                c.V1 = c.V1 & 0x1;
                                // The two 16-bit values at -0x18 and -0x16 grow by one only when
                                // -0x14 becomes even. Starting from 4, the sequence 3, 2, 1, 0
                                // grows them twice.
                                if (c.V1 != 0)
                                {
                                    mem.WriteU8(c.A2 - 0x13, (uint8_t)c.V0);
                                }
                                else
                                {
                                    mem.WriteU8(c.A2 - 0x13, (uint8_t)c.V0);
                                    c.V0 = (uint32_t)mem.ReadU16(c.A2 - 0x18);
                                    c.V1 = (uint32_t)mem.ReadU16(c.A2 - 0x16);
                                    c.V0 = c.V0 + 0x1;
                                    c.V1 = c.V1 + 0x1;
                                    mem.WriteU16(c.A2 - 0x18, (ushort)c.V0);
                                    mem.WriteU16(c.A2 - 0x16, (ushort)c.V1);
                                }
                                c.V0 = (uint32_t)mem.ReadU16(c.A2 + 0x2);
                                mem.WriteU16(c.A2, (ushort)c.V0);
                            }
                        }
                        // Twelve records are processed per call; the exit comes before A2 is
                        // advanced.
                        c.S2 = c.S2 - 0x1;
                        if (c.S2 == 0)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 0x34;
                    }
                    c.A2 = c.A2 + 0x34;
                }
            }
        }
        // Restores the registers from the slots written in the prologue and releases the 0x28-byte
        // frame.
        c.RA = (uint32_t)mem.ReadU32(c.SP + 0x24);
        c.S4 = (uint32_t)mem.ReadU32(c.SP + 0x20);
        c.S3 = (uint32_t)mem.ReadU32(c.SP + 0x1C);
        c.S2 = (uint32_t)mem.ReadU32(c.SP + 0x18);
        c.S1 = (uint32_t)mem.ReadU32(c.SP + 0x14);
        c.S0 = (uint32_t)mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
    }

    /// <summary>
    /// Configures a decoration entity from a fixed table on its first call, then animates it on
    /// every call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityRoomForeground_st0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = (uint32_t)c.A0;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);
        // The index at entity +0x30 is multiplied by 20 (<<2, +1, <<2) into the table at
        // 0x80181FE8; for example, index 3 gives 0x80182024.
        c.V1 = (uint32_t)mem.ReadU16(c.S0 + 0x30);
        c.A0 = (uint32_t)mem.ReadU16(c.S0 + 0x2C);
        c.V0 = (uint32_t)((uint32_t)c.V1 << 2);
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint32_t)((uint32_t)c.V0 << 2);
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x1FE8;
        // S1 is set on both paths because the animation call at the end needs the entry on every
        // call.
        if (c.A0 != 0)
        {
            c.S1 = c.V0 + c.V1;
        }
        else
        {
            c.S1 = c.V0 + c.V1;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x5BC;
            c.RA = 0x801BA734;
            InitializeEntity_st0(c, mem);
            // Copies the entry's halfwords at +0, +2, +4 and +6 to entity +0x54, +0x24, +0x5A and
            // +0x16, and its bytes at +8 and +0xA to +0x19 and +0x18.
            c.V0 = (uint32_t)mem.ReadU16(c.S1 + 0x0);
            mem.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = (uint32_t)mem.ReadU16(c.S1 + 0x2);
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.V0 = (uint32_t)mem.ReadU16(c.S1 + 0x4);
            mem.WriteU16(c.S0 + 0x5A, (ushort)c.V0);
            c.V0 = (uint32_t)mem.ReadU16(c.S1 + 0x6);
            mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = (uint32_t)mem.ReadU8(c.S1 + 0x8);
            mem.WriteU8(c.S0 + 0x19, (uint8_t)c.V0);
            c.V0 = (uint32_t)mem.ReadU8(c.S1 + 0xA);
            mem.WriteU8(c.S0 + 0x18, (uint8_t)c.V0);
            c.V0 = (uint32_t)mem.ReadU32(c.S1 + 0xC);
            // A zero word in the entry leaves entity +0x34 as InitializeEntity_st0 set it.
            if (c.V0 != 0)
            {
                mem.WriteU32(c.S0 + 0x34, c.V0);
            }
            c.V0 = (uint32_t)mem.ReadU16(c.S0 + 0x30);
            // Indices 5 and above also get +0x1E = 0x800 and bit 4 in byte +0x19. The OR comes
            // after the copy from entry +0x8, so it adds to that value.
            c.V0 = (uint32_t)(((int)c.V0) < 0x5 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 = 0x800;
            }
            else
            {
                c.V1 = 0x800;
                c.V0 = (uint32_t)mem.ReadU8(c.S0 + 0x19);
                mem.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
                c.V0 = c.V0 | 0x4;
                mem.WriteU8(c.S0 + 0x19, (uint8_t)c.V0);
            }
        }
        // The animation pointer at entry +0x10 and the entity are passed on every call, including
        // the first.
        c.A0 = (uint32_t)mem.ReadU32(c.S1 + 0x10);
        c.A1 = c.S0;
        c.RA = 0x801BA7C0;
        AnimateEntity_st0(c, mem);
        c.RA = (uint32_t)mem.ReadU32(c.SP + 0x18);
        c.S1 = (uint32_t)mem.ReadU32(c.SP + 0x14);
        c.S0 = (uint32_t)mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }

    /// <summary>
    /// Builds a one-line text overlay from an escaped byte string in A0, with the alignment set by
    /// the low byte of A1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BottomCornerText_st0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The 0x60-byte frame holds a 64-byte text buffer at SP+0x10 and the saved S0, S1 and RA
        // at +0x50..+0x58.
        c.SP = c.SP - 0x60;
        mem.WriteU32(c.SP + 0x54, c.S1);
        c.S1 = (uint32_t)c.A1;
        c.A1 = c.SP + 0x10;
        mem.WriteU32(c.SP + 0x50, c.S0);
        // S0 totals the width (8 per nonzero byte, 4 per zero byte), and T5 counts the nonzero
        // bytes.
        c.S0 = 0;
        c.T5 = 0;
        c.V0 = 0x3F;
        mem.WriteU32(c.SP + 0x58, c.RA);
        // V0 runs from 0x3F down to -1, so exactly 64 zero bytes are written.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, mem);
            mem.WriteU8(c.A1 + 0x0, 0);
            c.V0 = c.V0 - 0x1;
            if ((int)c.V0 < 0)
            {
                break;
            }
            c.A1 = c.A1 + 0x1;
        }
        c.A1 = c.A1 + 0x1;
        c.A1 = c.SP + 0x10;
        c.V0 = 0xFF;
        // Byte 0xFF escapes the byte after it: 0xFF 0x00 ends the string, and 0xFF X stores X.
        // Other bytes, including plain zeros, are stored as they are. For example, 'A', 0, 'B',
        // 0xFF, 0 gives T5 = 2 and S0 = 20.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, mem);
            c.V1 = (uint32_t)mem.ReadU8(c.A0);
            if (c.V1 != c.V0)
            {
                c.A0 = c.A0 + 0x1;
            }
            else
            {
                c.A0 = c.A0 + 0x1;
                c.V1 = (uint32_t)mem.ReadU8(c.A0);
                if (c.V1 == 0)
                {
                    c.A0 = c.A0 + 0x1;
                    break;
                }
                c.A0 = c.A0 + 0x1;
            }
            mem.WriteU8(c.A1 + 0x0, (uint8_t)c.V1);
            if (c.V1 == 0)
            {
                c.A1 = c.A1 + 0x1;
            }
            else
            {
                c.A1 = c.A1 + 0x1;
                c.T5 = c.T5 + 0x1;
                c.S0 = c.S0 + 0x8;
                continue;
            }
            c.S0 = c.S0 + 0x4;
        }
        // Asks the allocator at 0x8003C7B8 (A0 = 6) for T5 + 4 records, which matches the four
        // fixed records filled below plus one per nonzero byte. The sign-extended slot is stored
        // at 0x80097414 even when it is -1.
        c.A1 = c.T5 & 0xFFFF;
        c.A0 = 0x6;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7B8);
        c.A1 = c.A1 + 0x4;
        c.RA = 0x801BA870;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = (uint32_t)((uint32_t)c.V0 << 16);
        c.V1 = (uint32_t)(((int)(uint32_t)c.V0) >> 16);
        c.V0 = 0xFFFFFFFF;
        c.At = 0x80090000;
        mem.WriteU32(c.At + 0x7414, c.V1);
        // With no slot, nothing else is written, including 0x80097410.
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // T4 = 0x80086FEC + slot * 0x34, using the same multiply-by-0x34 sequence as the blood
            // records.
            c.V0 = (uint32_t)(c.V1 << 1);
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint32_t)((uint32_t)c.V0 << 2);
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint32_t)((uint32_t)c.V0 << 2);
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.T4 = c.V0 + c.V1;
            c.V0 = 0x3;
            mem.WriteU8(c.T4 + 0x7, (uint8_t)c.V0);
            c.V0 = c.S1 & 0xFF;
            mem.WriteU8(c.T4 + 0x28, 0);
            mem.WriteU8(c.T4 + 0x1C, 0);
            mem.WriteU8(c.T4 + 0x10, 0);
            mem.WriteU8(c.T4 + 0x4, 0);
            mem.WriteU8(c.T4 + 0x29, 0);
            mem.WriteU8(c.T4 + 0x1D, 0);
            mem.WriteU8(c.T4 + 0x11, 0);
            mem.WriteU8(c.T4 + 0x5, 0);
            mem.WriteU8(c.T4 + 0x2A, 0);
            mem.WriteU8(c.T4 + 0x1E, 0);
            mem.WriteU8(c.T4 + 0x12, 0);
            // The flag writes 0x5F into +0x5 and +0x11, or 0xAF into +0x6 and +0x12; +0x6 is
            // cleared first on both paths.
            if (c.V0 == 0)
            {
                mem.WriteU8(c.T4 + 0x6, 0);
                c.V0 = 0x5F;
                mem.WriteU8(c.T4 + 0x11, (uint8_t)c.V0);
                mem.WriteU8(c.T4 + 0x5, (uint8_t)c.V0);
            }
            else
            {
                mem.WriteU8(c.T4 + 0x6, 0);
                c.V0 = 0xAF;
                mem.WriteU8(c.T4 + 0x12, (uint8_t)c.V0);
                mem.WriteU8(c.T4 + 0x6, (uint8_t)c.V0);
            }
            c.V0 = c.S1 & 0xFF;
            // With the flag clear, T5 = 0xD4 - width, so the text is right-aligned. For example, a
            // width of 20 gives T5 = 0xC0, and the text runs from 0xD0 to 0xE4 whatever its
            // length. With the flag set, the text starts near x = 7 and the width gains 4.
            if (c.V0 == 0)
            {
                c.T5 = 0x7;
                c.V0 = 0xD4;
                c.T5 = c.V0 - c.S0;
            }
            else
            {
                c.T5 = 0x7;
                c.S0 = c.S0 + 0x4;
            }
            // The first record takes T5 at +0x8 and +0x20, and V1 + 0x20 at +0x14 and +0x2C,
            // paired with 0xD0 and 0xDF at the odd halfword slots.
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 0x20;
            c.T2 = c.T5 + 0xA;
            c.T3 = c.V1 + 0x18;
            mem.WriteU16(c.T4 + 0x2C, (ushort)c.V0);
            mem.WriteU16(c.T4 + 0x14, (ushort)c.V0);
            c.V0 = 0xD0;
            mem.WriteU16(c.T4 + 0x16, (ushort)c.V0);
            mem.WriteU16(c.T4 + 0xA, (ushort)c.V0);
            c.V0 = 0xDF;
            mem.WriteU16(c.T4 + 0x2E, (ushort)c.V0);
            mem.WriteU16(c.T4 + 0x22, (ushort)c.V0);
            c.V0 = 0x1EE;
            mem.WriteU16(c.T4 + 0x26, (ushort)c.V0);
            c.V0 = 0x11;
            c.A1 = 0x1F;
            c.A0 = 0x197;
            mem.WriteU16(c.T4 + 0x32, (ushort)c.V0);
            // The second record uses the old T5 - 6; T5 then moves 0x10 further so the text starts
            // past the fixed records. T2 and T3 are kept for the fourth record.
            c.V0 = c.T5 - 0x6;
            mem.WriteU16(c.T4 + 0x20, (ushort)c.T5);
            mem.WriteU16(c.T4 + 0x8, (ushort)c.T5);
            c.T5 = c.T5 + 0x10;
            // The word at +0x0 links to the next record. The first three links are followed
            // without a zero test; only the link after the fourth record is checked.
            c.T4 = mem.ReadU32(c.T4 + 0x0);
            c.V1 = c.V1 + 0x16;
            c.T1 = 0xCB;
            c.T0 = 0x10;
            c.A2 = 0x18;
            c.A3 = 0x1EF;
            mem.WriteU16(c.T4 + 0x8, (ushort)c.V0);
            c.V0 = 0x80;
            mem.WriteU16(c.T4 + 0x1A, (ushort)c.A1);
            mem.WriteU16(c.T4 + 0xE, (ushort)c.A0);
            mem.WriteU16(c.T4 + 0xA, (ushort)c.T1);
            mem.WriteU8(c.T4 + 0xC, (uint8_t)c.V0);
            mem.WriteU8(c.T4 + 0xD, 0);
            mem.WriteU8(c.T4 + 0x18, (uint8_t)c.T0);
            mem.WriteU8(c.T4 + 0x19, (uint8_t)c.A2);
            mem.WriteU16(c.T4 + 0x26, (ushort)c.A3);
            mem.WriteU16(c.T4 + 0x32, 0);
            // The third record repeats the second, but with x = V1 + 0x16 and byte +0xC = 0xA8.
            c.T4 = mem.ReadU32(c.T4 + 0x0);
            c.V0 = 0xA8;
            mem.WriteU16(c.T4 + 0x1A, (ushort)c.A1);
            mem.WriteU16(c.T4 + 0xE, (ushort)c.A0);
            mem.WriteU16(c.T4 + 0x8, (ushort)c.V1);
            mem.WriteU16(c.T4 + 0xA, (ushort)c.T1);
            mem.WriteU8(c.T4 + 0xC, (uint8_t)c.V0);
            mem.WriteU8(c.T4 + 0xD, 0);
            mem.WriteU8(c.T4 + 0x18, (uint8_t)c.T0);
            mem.WriteU8(c.T4 + 0x19, (uint8_t)c.A2);
            mem.WriteU16(c.T4 + 0x26, (ushort)c.A3);
            mem.WriteU16(c.T4 + 0x32, 0);
            // The fourth record has type byte 4 and spans T2 to T3 horizontally.
            c.T4 = mem.ReadU32(c.T4 + 0x0);
            c.V0 = 0x4;
            mem.WriteU8(c.T4 + 0x7, (uint8_t)c.V0);
            c.V0 = 0xCD;
            mem.WriteU16(c.T4 + 0x16, (ushort)c.V0);
            mem.WriteU16(c.T4 + 0xA, (ushort)c.V0);
            c.V0 = 0xE1;
            mem.WriteU16(c.T4 + 0x2E, (ushort)c.V0);
            mem.WriteU16(c.T4 + 0x22, (ushort)c.V0);
            c.V0 = 0x98;
            mem.WriteU8(c.T4 + 0x24, (uint8_t)c.V0);
            mem.WriteU8(c.T4 + 0xC, (uint8_t)c.V0);
            c.V0 = 0x9C;
            mem.WriteU8(c.T4 + 0x30, (uint8_t)c.V0);
            mem.WriteU8(c.T4 + 0x18, (uint8_t)c.V0);
            c.V0 = 0x2;
            mem.WriteU8(c.T4 + 0x19, (uint8_t)c.V0);
            mem.WriteU8(c.T4 + 0xD, (uint8_t)c.V0);
            c.V0 = 0x16;
            mem.WriteU16(c.T4 + 0x1A, (ushort)c.A1);
            mem.WriteU16(c.T4 + 0xE, (ushort)c.A0);
            mem.WriteU16(c.T4 + 0x20, (ushort)c.T2);
            mem.WriteU16(c.T4 + 0x8, (ushort)c.T2);
            mem.WriteU16(c.T4 + 0x2C, (ushort)c.T3);
            mem.WriteU16(c.T4 + 0x14, (ushort)c.T3);
            mem.WriteU8(c.T4 + 0x31, (uint8_t)c.V0);
            mem.WriteU8(c.T4 + 0x25, (uint8_t)c.V0);
            mem.WriteU16(c.T4 + 0x26, (ushort)c.A3);
            mem.WriteU16(c.T4 + 0x32, (ushort)0);
            c.T4 = mem.ReadU32(c.T4 + 0x0);
            if (c.T4 == 0)
            {
                c.A1 = c.SP + 0x10;
            }
            else
            {
                c.A1 = c.SP + 0x10;
                c.T1 = 0x1E;
                c.T0 = 0x196;
                c.A0 = 0x8;
                c.A3 = 0x1F0;
                c.A2 = 0xD4;
                do
                {
                    // A zero byte advances x by 4 without using a record. A nonzero byte fills the
                    // current record and moves on, advancing x by 8. For example, 0x41 gives +0xC
                    // = (1 << 3) = 8 and +0xD = 0x40 >> 1 = 0x20.
                    ZalriVel.Runtime.Interrupts.Poll(c, mem);
                    c.V1 = (uint32_t)mem.ReadU8(c.A1 + 0x0);
                    if (c.V1 == 0)
                    {
                        c.A1 = c.A1 + 0x1;
                    }
                    else
                    {
                        c.A1 = c.A1 + 0x1;
                        mem.WriteU16(c.T4 + 0x8, (ushort)c.T5);
                        c.V0 = c.V1 & 0xF;
                        c.V0 = (uint32_t)(c.V0 << 3);
                        mem.WriteU8(c.T4 + 0xC, (uint8_t)c.V0);
                        c.V0 = 0xF0;
                        c.V0 = c.V1 & c.V0;
                        c.V0 = c.V0 >> 1;
                        mem.WriteU16(c.T4 + 0x1A, (ushort)c.T1);
                        mem.WriteU16(c.T4 + 0xE, (ushort)c.T0);
                        mem.WriteU8(c.T4 + 0xD, (uint8_t)c.V0);
                        mem.WriteU8(c.T4 + 0x19, (uint8_t)c.A0);
                        mem.WriteU8(c.T4 + 0x18, (uint8_t)c.A0);
                        mem.WriteU16(c.T4 + 0x26, (ushort)c.A3);
                        mem.WriteU16(c.T4 + 0x32, (ushort)0);
                        mem.WriteU16(c.T4 + 0xA, (ushort)c.A2);
                        // The loop ends when a link reads zero, so the length of the chain, not
                        // the buffer, decides how many bytes are read.
                        c.T4 = mem.ReadU32(c.T4 + 0x0);
                        c.T5 = c.T5 + 0x8;
                        continue;
                    }
                    c.T5 = c.T5 + 0x4;
                }
                while (c.T4 != 0);
            }
            // 0x130 is written to 0x80097410 only when a slot was obtained.
            c.V0 = 0x130;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 0x7410, c.V0);
        }
        // Restores S0, S1 and RA and releases the 0x60-byte frame.
        c.RA = (uint32_t)mem.ReadU32(c.SP + 0x58);
        c.S1 = (uint32_t)mem.ReadU32(c.SP + 0x54);
        c.S0 = (uint32_t)mem.ReadU32(c.SP + 0x50);
        c.SP = c.SP + 0x60;
    }

    /// <summary>
    /// Runs the cloud entity's implementation unless one of two pre-hooks stops it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityClouds_st0(CpuContext c, IMemory m)
    {
        // The hooks run in this order; if the first returns false, the second never runs.
        if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.CloudsBattleHook, c, m)) return;
        if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.CloudsWideHook, c, m)) return;

        // Reached only when both hooks returned true; the registers and memory are passed through
        // unchanged.
        EntityClouds_st0_Impl(c, m);
    }
}
