/*
 * Runs one frame of an entity's behavior on a MIPS-style register file. The entity address arrives
 * in A0, and the 16-bit step at +44 (only values below 10 reach the table) selects a word from a
 * memory table; the switch on that word picks a handler. The handlers claim a slot in a 31-entry
 * table and a chain of 52-byte records, oscillate and move the entity, render text into buffers
 * that LoadTPage uploads, and reshape record pairs over 8-frame spans counted at +124 or +134.
 * Most orb paths end in FinishOrbFrame, which spawns and fades nodes further down the chain. The
 * local functions reload saved registers and pop the 80-byte frame, and every exit except the
 * default case goes through one of them.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rnz0
    {
        /// <summary>
        /// Arguments go in A0–A3, with extra ones on the stack from SP+16, and results come back in
        /// V0. RA holds the return address before each call. The orb handlers keep the entity in
        /// S1, and the box handlers work on the address in S0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRelicOrb_rnz0(CpuContext c, IMemory m)
        {
            // The cast requires the IMemory to be a PSMemory; any other implementation throws
            // InvalidCastException before anything is written.
            var ram = (PSMemory)m;
            // The 80-byte frame holds callee-saved registers at SP+48..SP+72, a temporary
            // rectangle at SP+32..SP+38, and at SP+40 a halfword whose address BlitChar_rnz0
            // receives. SP+16..SP+24 carry extra call arguments.
            c.SP = c.SP - 80;
            ram.WriteU32(c.SP + 52, c.S1);
            // S1's old value is stored first, so moving the entity address into it loses nothing;
            // S1 then addresses the entity on every orb path.
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 72, c.RA);
            ram.WriteU32(c.SP + 68, c.S5);
            ram.WriteU32(c.SP + 64, c.S4);
            ram.WriteU32(c.SP + 60, c.S3);
            ram.WriteU32(c.SP + 56, c.S2);
            ram.WriteU32(c.SP + 48, c.S0);
            // The low 15 bits of +48 index the per-parameter tables used below, and +44 is the
            // step that chooses the handler.
            c.V0 = ram.ReadU16(c.S1 + 48);
            c.V1 = ram.ReadU16(c.S1 + 44);
            if (c.V1 == 0)
            {
                // Bit 15 of the parameter is masked off, so S4 ranges from 0 to 32767; for
                // example, 0x8012 gives 18.
                c.S4 = c.V0 & 32767;
                c.V0 = c.V1 < 10 ? 1u : 0u;
            }
            else
            {
                c.S4 = c.V0 & 32767;
                // For steps 1–4, a nonzero byte at +72 forces the step to 5 before dispatch; with
                // a zero byte, and for steps 5–9, the step is used unchanged.
                c.V0 = c.V1 < 5 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 < 10 ? 1u : 0u;
                }
                else
                {
                    c.V0 = c.V1 < 10 ? 1u : 0u;
                    c.V0 = ram.ReadU8(c.S1 + 72);
                    bool hasFlag = c.V0 != 0;
                    c.V0 = 5;
                    if (hasFlag)
                    {
                        // The step is read back after the write, so V1 and the table index below
                        // both use 5.
                        ram.WriteU16(c.S1 + 44, (ushort)c.V0);
                        c.V1 = ram.ReadU16(c.S1 + 44);
                    }
                    c.V0 = c.V1 < 10 ? 1u : 0u;
                }
            }
            // A step of 10 or more skips the table and goes straight to the shared tail.
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                FinishOrbFrame();
                return;
            }
            // Table entries are 4 bytes wide, so the step is scaled by 4. Addresses here are
            // formed as a large base constant plus a signed offset.
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU32(c.At - 21324u);
            // The loaded word is compared against the case values instead of being called. Words
            // not matched here are called through Dispatcher.Call in the default arm.
            switch (c.V0)
            {
                // Setup handler. It stops at once if bit 0 of the per-parameter byte is set.
                // Otherwise it initializes the entity, claims a free slot and a record chain, and
                // primes the oscillation state.
                case 2149264748u:
                {
                    c.V0 = c.S4 & 65535;
                    c.At = 2148073472u;
                    c.At = c.At + c.V0;
                    // This byte table is indexed by the parameter. When bit 0 is set, the entity
                    // takes the DespawnOrb path without claiming a slot or records.
                    c.V0 = ram.ReadU8(c.At + 31076);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        DespawnOrb();
                        return;
                    }
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2448;
                    c.S0 = 0;
                    c.RA = 2149264796u;
                    InitializeEntity_rnz0(c, m);
                    c.S5 = 2149318656u;
                    c.S5 = c.S5 + 19304;
                    // This is a linear search for the first zero halfword in a 31-entry table at
                    // S5. S0 counts up from 0 and ends at the free index, or at 31 when every
                    // entry is nonzero.
                    c.V0 = c.S0 << 16;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // The value was shifted left by 16, so an arithmetic shift right by 15
                        // gives S0×2 with sign extension: the byte offset of entry S0.
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.S5;
                        c.V0 = ram.ReadU16(c.V0);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S0 + 1;
                            break;
                        }
                        c.V0 = c.S0 + 1;
                        c.S0 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // The search stops once index 30 has been checked; S0 = 31 means the table
                        // had no zero entry.
                        c.V0 = (int)c.V0 < 31 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S0 << 16;
                            break;
                        }
                        c.V0 = c.S0 << 16;
                    }
                    c.V0 = c.S0 << 16;
                    // S3 is the sign-extended slot index. Only indices below 31 go on to request
                    // records, and a full table leaves gotPrim false.
                    c.S3 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.S3 < 31 ? 1u : 0u;
                    c.A0 = 4;
                    bool gotPrim = false;
                    if (c.V0 != 0)
                    {
                        c.V0 = 2147745792u;
                        // This calls a routine through a pointer stored in memory, with A0 = 4 and
                        // A1 = 7. Its V0 result, sign-extended from 16 bits, is used as the record
                        // index, and -1 means no records were returned.
                        c.V0 = ram.ReadU32(c.V0 - 14408);
                        c.A1 = 7;
                        c.RA = 2149264896u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.S2 = (uint)((int)c.V0 >> 16);
                        c.V0 = unchecked((uint)-1);
                        gotPrim = c.S2 != c.V0;
                        // V1 is preloaded with bit 23 for the flag update below; it is only read
                        // when a record index was returned.
                        c.V1 = 8388608u;
                    }
                    // With no free slot or no records, the step is reset to 0 and the frame ends,
                    // so this setup runs again on the next frame.
                    if (!gotPrim)
                    {
                        ram.WriteU16(c.S1 + 44, (ushort)0);
                        RestoreOrbRegisters();
                        return;
                    }
                    // +100 keeps the record index and +140 the slot index; later handlers read
                    // both. Bit 23 (0x800000) is set in the 32-bit flags at +52.
                    c.V0 = ram.ReadU32(c.S1 + 52);
                    ram.WriteU32(c.S1 + 100, c.S2);
                    ram.WriteU16(c.S1 + 140, (ushort)c.S0);
                    c.V0 = c.V0 | c.V1;
                    ram.WriteU32(c.S1 + 52, c.V0);
                    c.V0 = c.S3 << 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = 16;
                    // Writing 16 makes the claimed slot nonzero, so later searches skip it. The
                    // oscillation handler rewrites the same value every frame.
                    ram.WriteU16(c.V0, (ushort)c.V1);
                    c.V1 = 2147745792u;
                    // Per-parameter records are 16 bytes each (S4 shifted left by 4) in a table
                    // reached through a memory pointer. Their halfwords at +8 and +10 are passed,
                    // with the slot index in A2, to another pointer-called routine.
                    c.V1 = ram.ReadU32(c.V1 - 14256);
                    c.V0 = c.S4 << 4;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = ram.ReadU16(c.V0 + 8);
                    c.A1 = ram.ReadU16(c.V0 + 10);
                    c.V0 = 2147745792u;
                    c.V0 = ram.ReadU32(c.V0 - 14292);
                    c.A2 = c.S3;
                    c.RA = 2149265004u;
                    Dispatcher.Call(c, m, c.V0);
                    // This shift-and-add sequence multiplies the index by 52: ((3i)·4 + i)·4 =
                    // 52i. For example, index 5 gives offset 260 into the record array.
                    c.V0 = c.S2 << 1;
                    c.V0 = c.V0 + c.S2;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S2;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652;
                    c.A2 = c.V0 + c.V1;
                    c.A3 = 0;
                    // The loop walks the chain from the indexed record, following each +0 link
                    // until a null one. Only the first record gets the full setup.
                    if (c.A2 != 0)
                    {
                        c.T3 = 8;
                        c.T2 = 26;
                        // These values come from the slot index. With S0 = 10: T1 = 474; the low
                        // three bits give 32, so T0 = 33 and A1 = 47; bits 3–4 give 16, so A0 =
                        // 145 and V1 = 159.
                        c.T1 = c.S0 + 464;
                        c.V1 = c.S0;
                        c.V0 = c.V1 & 7;
                        c.V0 = c.V0 << 4;
                        c.T0 = c.V0 | 1;
                        c.A1 = c.V0 | 15;
                        c.V1 = c.V1 & 24;
                        c.V1 = c.V1 << 1;
                        c.A0 = c.V1 | 129;
                        c.V1 = c.V1 | 143;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = 6;
                            if (c.A3 == 0)
                            {
                                // The first record gets 26 at +26, S0+464 at +14, T0 at +12 and
                                // +36, A1 at +24 and +48, A0 at +13 and +25, V1 at +37 and +49,
                                // and 6 at +50.
                                ram.WriteU16(c.A2 + 26, (ushort)c.T2);
                                ram.WriteU16(c.A2 + 14, (ushort)c.T1);
                                ram.WriteU8(c.A2 + 36, (byte)c.T0);
                                ram.WriteU8(c.A2 + 12, (byte)c.T0);
                                ram.WriteU8(c.A2 + 48, (byte)c.A1);
                                ram.WriteU8(c.A2 + 24, (byte)c.A1);
                                ram.WriteU8(c.A2 + 25, (byte)c.A0);
                                ram.WriteU8(c.A2 + 13, (byte)c.A0);
                                ram.WriteU8(c.A2 + 49, (byte)c.V1);
                                ram.WriteU8(c.A2 + 37, (byte)c.V1);
                                ram.WriteU16(c.A2 + 50, (ushort)c.V0);
                            }
                            else
                            {
                                // Every later record gets +50 = 8. FinishOrbFrame treats that
                                // value as marking a node it may spawn into.
                                ram.WriteU16(c.A2 + 50, (ushort)c.T3);
                            }
                            c.V0 = 126;
                            // Every record in the chain gets 126 at +38.
                            ram.WriteU16(c.A2 + 38, (ushort)c.V0);
                            c.A2 = ram.ReadU32(c.A2 + 0);
                            if (c.A2 == 0)
                            {
                                break;
                            }
                            c.A3 = c.A3 + 1;
                        }
                        c.A3 = c.A3 + 1;
                    }
                    // +4 gets the low halfword 0x8000, and the 32-bit value at +12 starts at
                    // 0x4000. +144 starts a 64-frame countdown, and +148 holds the per-frame
                    // change of -512 used by the oscillation handler.
                    c.V0 = 4294934528u;
                    ram.WriteU16(c.S1 + 4, (ushort)c.V0);
                    c.V0 = 16384u;
                    ram.WriteU32(c.S1 + 12, c.V0);
                    c.V0 = 64;
                    ram.WriteU16(c.S1 + 144, (ushort)c.V0);
                    c.V0 = 4294966784u;
                    ram.WriteU32(c.S1 + 148, c.V0);
                    FinishOrbFrame();
                    return;
                }
                // Oscillation handler. It adds the signed rate at +148 to +12 every frame and
                // negates the rate whenever the 64-frame countdown at +144 runs out. For example,
                // from 0x4000 at -512 per frame, the value reaches -0x4000 after 64 frames and
                // then climbs back.
                case 2149265212u:
                {
                    c.V0 = ram.ReadU32(c.S1 + 12);
                    c.V1 = ram.ReadU16(c.S1 + 144);
                    c.A0 = ram.ReadU32(c.S1 + 148);
                    c.V1 = c.V1 - 1;
                    c.V0 = c.V0 + c.A0;
                    ram.WriteU16(c.S1 + 144, (ushort)c.V1);
                    c.V1 = c.V1 & 65535;
                    ram.WriteU32(c.S1 + 12, c.V0);
                    // The countdown is masked to 16 bits before the test, so it reaches zero after
                    // exactly 64 decrements from 64 and is then reloaded.
                    if (c.V1 == 0)
                    {
                        c.V0 = ram.ReadU32(c.S1 + 148);
                        c.V1 = 64;
                        ram.WriteU16(c.S1 + 144, (ushort)c.V1);
                        c.V0 = 0u - c.V0;
                        ram.WriteU32(c.S1 + 148, c.V0);
                    }
                    c.RA = 2149265276u;
                    // MoveEntity_rnz0 runs after the rate update, with the entity still in S1.
                    MoveEntity_rnz0(c, m);
                    // The slot index saved at +140 is sign-extended, and its table entry is set
                    // back to 16 on every frame this handler runs.
                    c.V0 = (uint)(short)ram.ReadU16(c.S1 + 140);
                    c.V1 = 16;
                    c.V0 = c.V0 << 1;
                    c.At = 2149318656u;
                    c.At = c.At + c.V0;
                    ram.WriteU16(c.At + 19304, (ushort)c.V1);
                    FinishOrbFrame();
                    return;
                }
                // Text-frame setup handler. It passes the parameter and 8192 to a pointer-called
                // routine, clears a 64×16 area, lays out three records of the chain, and advances
                // the step.
                case 2149265308u:
                {
                    c.S0 = c.S4 & 65535;
                    c.A0 = c.S0;
                    c.V0 = 2147745792u;
                    c.V0 = ram.ReadU32(c.V0 - 14264);
                    c.A1 = 8192;
                    c.RA = 2149265336u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.S0 < 22 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        // Both branches leave A0 pointing at the stack rectangle and A1 = 0, which
                        // are the first two arguments to ClearImage.
                        c.A0 = c.SP + 32;
                        c.A1 = 0;
                    }
                    else
                    {
                        c.A0 = c.SP + 32;
                        c.V0 = c.S0 < 20 ? 1u : 0u;
                        c.A1 = 0;
                        if (c.V0 != 0)
                        {
                            c.At = 2148073472u;
                            c.At = c.At + c.S0;
                            c.V0 = ram.ReadU8(c.At + 31076);
                            c.V0 = c.V0 ^ 2;
                            c.At = 2148073472u;
                            c.At = c.At + c.S0;
                            ram.WriteU8(c.At + 31076, (byte)c.V0);
                            c.A1 = 0;
                        }
                    }
                    c.A2 = 0;
                    c.A3 = 0;
                    c.V0 = ram.ReadU32(c.S1 + 52);
                    c.V1 = 65536;
                    c.V0 = c.V0 | c.V1;
                    // Sets bit 16 (0x10000) in the flags at +52.
                    ram.WriteU32(c.S1 + 52, c.V0);
                    c.V0 = 256;
                    // This builds a rectangle at SP+32 as four halfwords: x = 0, y = 256, width =
                    // 64, height = 16. ClearImage fills it with the color 0, 0, 0 from A1–A3.
                    ram.WriteU16(c.SP + 34, (ushort)c.V0);
                    c.V0 = 64;
                    ram.WriteU16(c.SP + 36, (ushort)c.V0);
                    c.V0 = 16;
                    ram.WriteU16(c.SP + 32, (ushort)0);
                    ram.WriteU16(c.SP + 38, (ushort)c.V0);
                    c.RA = 2149265452u;
                    SoTN_main.ClearImage(c, m);
                    c.A3 = 0;
                    c.T0 = 16;
                    c.A0 = 128;
                    // A2 is the indexed record itself, found with the same ×52 sequence. A0 = 128
                    // and A1 = 167 are the values copied into the later records' halfwords.
                    c.V1 = ram.ReadU32(c.S1 + 100);
                    c.A1 = 167;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652;
                    c.A2 = c.V0 + c.V1;
                    // The loop writes exactly three records: the indexed one (A3 = 0) and the next
                    // two along the +0 links. It never tests for a null link, so the chain must
                    // hold at least three records.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = 3;
                        // The first record gets 6 at +7, 16 at +8, +25 and +26, 160 at +10, 240 at
                        // +24, 417 at +14 and 510 at +38. V0 is left at 8, so its +50 becomes 8.
                        if (c.A3 == 0)
                        {
                            c.V0 = 6;
                            ram.WriteU8(c.A2 + 7, (byte)c.V0);
                            c.V0 = 160;
                            ram.WriteU16(c.A2 + 10, (ushort)c.V0);
                            c.V0 = 240;
                            ram.WriteU8(c.A2 + 24, (byte)c.V0);
                            c.V0 = 417;
                            ram.WriteU16(c.A2 + 14, (ushort)c.V0);
                            c.V0 = 510;
                            ram.WriteU16(c.A2 + 38, (ushort)c.V0);
                            c.V0 = 8;
                            ram.WriteU16(c.A2 + 26, (ushort)c.T0);
                            ram.WriteU16(c.A2 + 8, (ushort)c.T0);
                            ram.WriteU8(c.A2 + 12, (byte)0);
                            ram.WriteU8(c.A2 + 13, (byte)0);
                            ram.WriteU8(c.A2 + 25, (byte)c.T0);
                        }
                        else
                        {
                            // Records two and three get 3 at +7, 128 in the halfwords at +8, +20,
                            // +32 and +44, and 167 in those at +10, +22, +34 and +46. Their byte
                            // triples are cleared first.
                            ram.WriteU8(c.A2 + 7, (byte)c.V0);
                            c.V0 = 1;
                            ram.WriteU16(c.A2 + 44, (ushort)c.A0);
                            ram.WriteU16(c.A2 + 32, (ushort)c.A0);
                            ram.WriteU16(c.A2 + 20, (ushort)c.A0);
                            ram.WriteU16(c.A2 + 8, (ushort)c.A0);
                            ram.WriteU16(c.A2 + 46, (ushort)c.A1);
                            ram.WriteU16(c.A2 + 34, (ushort)c.A1);
                            ram.WriteU16(c.A2 + 22, (ushort)c.A1);
                            ram.WriteU16(c.A2 + 10, (ushort)c.A1);
                            ram.WriteU8(c.A2 + 40, (byte)0);
                            ram.WriteU8(c.A2 + 28, (byte)0);
                            ram.WriteU8(c.A2 + 16, (byte)0);
                            ram.WriteU8(c.A2 + 4, (byte)0);
                            ram.WriteU8(c.A2 + 41, (byte)0);
                            ram.WriteU8(c.A2 + 29, (byte)0);
                            ram.WriteU8(c.A2 + 17, (byte)0);
                            ram.WriteU8(c.A2 + 5, (byte)0);
                            ram.WriteU8(c.A2 + 42, (byte)0);
                            ram.WriteU8(c.A2 + 30, (byte)0);
                            ram.WriteU8(c.A2 + 18, (byte)0);
                            // V0 is 1 here. The second record (A3 = 1) sets the bytes at +6, +18,
                            // +30 and +42 to 128; the third sets those at +5, +17, +29 and +41 to
                            // 128 and leaves +6 at 0.
                            if (c.A3 != c.V0)
                            {
                                ram.WriteU8(c.A2 + 6, (byte)0);
                                ram.WriteU8(c.A2 + 41, (byte)c.A0);
                                ram.WriteU8(c.A2 + 29, (byte)c.A0);
                                ram.WriteU8(c.A2 + 17, (byte)c.A0);
                                ram.WriteU8(c.A2 + 5, (byte)c.A0);
                            }
                            else
                            {
                                ram.WriteU8(c.A2 + 6, (byte)0);
                                ram.WriteU8(c.A2 + 42, (byte)c.A0);
                                ram.WriteU8(c.A2 + 30, (byte)c.A0);
                                ram.WriteU8(c.A2 + 18, (byte)c.A0);
                                ram.WriteU8(c.A2 + 6, (byte)c.A0);
                            }
                            // Both later records get 509 at +38 and 17 at +50.
                            c.V0 = 509;
                            ram.WriteU16(c.A2 + 38, (ushort)c.V0);
                            c.V0 = 17;
                        }
                        ram.WriteU16(c.A2 + 50, (ushort)c.V0);
                        c.A2 = ram.ReadU32(c.A2 + 0);
                        c.A3 = c.A3 + 1;
                        c.V0 = (int)c.A3 < 3 ? 1u : 0u;
                    } while (c.V0 != 0);
                    // The step advances by one once the layout is written.
                    c.V0 = ram.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S1 + 44, (ushort)c.V0);
                    FinishOrbFrame();
                    return;
                }
                // Text handler. It zeroes a 3072-byte buffer, renders two zero-terminated strings
                // into it with BlitChar_rnz0, uploads the buffer with LoadTPage and advances the
                // step.
                case 2149265756u:
                {
                    c.S0 = 0;
                    // S3 is the buffer start. A0 is the first string's address, read from memory.
                    c.S3 = 2148007936u;
                    c.S3 = c.S3 - 4124;
                    c.V0 = c.S3;
                    c.A0 = 2149056512u;
                    c.A0 = ram.ReadU32(c.A0 + 5812);
                    // A3 counts down from 3071 and the loop stops once it goes negative, so 3072
                    // bytes are zeroed. That is 16 rows of the 192-byte stride passed to
                    // BlitChar_rnz0.
                    c.A3 = 3071;
                    ram.WriteU16(c.SP + 40, (ushort)0);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        ram.WriteU8(c.V0, (byte)0);
                        c.A3 = c.A3 - 1;
                        if ((int)c.A3 < 0)
                        {
                            break;
                        }
                        c.V0 = c.V0 + 1;
                    }
                    c.V0 = c.V0 + 1;
                    // The halfword at SP+40 is reset before rendering. BlitChar_rnz0 receives its
                    // address in A1, and its final value is later copied to +126.
                    ram.WriteU16(c.SP + 40, (ushort)0);
                    c.S2 = c.S4 << 4;
                    // Each nonzero byte is passed to BlitChar_rnz0 with the string pointer in A0,
                    // the buffer in A2 and the 192-byte stride in A3. The V0 it returns becomes
                    // the next string pointer, so the callee decides how many bytes one character
                    // uses.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ram.ReadU8(c.A0);
                        c.A1 = c.SP + 40;
                        // S0 tells the two terminators apart. The first switches to the second
                        // string, the 32-bit word at offset 0 of the per-parameter record (S2 =
                        // S4×16); the second ends the loop.
                        if (c.V0 == 0)
                        {
                            if (c.S0 != 0)
                            {
                                c.S0 = 1;
                                break;
                            }
                            c.S0 = 1;
                            c.V0 = 2147745792u;
                            c.V0 = ram.ReadU32(c.V0 - 14256);
                            c.V0 = c.S2 + c.V0;
                            c.A0 = ram.ReadU32(c.V0);
                            continue;
                        }
                        c.A2 = c.S3;
                        c.A3 = 192;
                        c.RA = 2149265876u;
                        BlitChar_rnz0(c, m);
                        c.A0 = c.V0;
                    }
                    // LoadTPage gets the buffer and zeros in A1–A3, plus stack arguments 256, 384
                    // and 16. In the library order (pix, tp, abr, x, y, w, h), that uploads a
                    // 384×16 image at (0, 256) with mode and blend 0.
                    c.A0 = c.S3;
                    c.A1 = 0;
                    c.A2 = 0;
                    c.A3 = 0;
                    c.V0 = 256;
                    ram.WriteU32(c.SP + 16, c.V0);
                    c.V0 = 384;
                    ram.WriteU32(c.SP + 20, c.V0);
                    c.V0 = 16;
                    ram.WriteU32(c.SP + 24, c.V0);
                    c.RA = 2149265928u;
                    SoTN_main.LoadTPage(c, m);
                    // The frame counter at +124 is zeroed for the handlers that count in it, the
                    // final SP+40 value is saved in +126, and the step advances.
                    c.V0 = ram.ReadU16(c.S1 + 44);
                    ram.WriteU16(c.S1 + 124, (ushort)0);
                    c.V1 = ram.ReadU16(c.SP + 40);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S1 + 126, (ushort)c.V1);
                    ram.WriteU16(c.S1 + 44, (ushort)c.V0);
                    FinishOrbFrame();
                    return;
                }
                // Widening handler. It starts at the record after the indexed one, read through
                // the indexed record's +0 link, and shifts two records' halfwords by fixed amounts
                // each frame.
                case 2149265956u:
                {
                    c.V1 = ram.ReadU32(c.S1 + 100);
                    c.A3 = 0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 2148007936u;
                    c.At = c.At + c.V0;
                    c.A2 = ram.ReadU32(c.At + 28652);
                    do
                    {
                        Interrupts.Poll(c, m);
                        // First record: +22 minus 4, +46 plus 2, +32 minus 3, +44 plus 3. Second
                        // record: +22 minus 2, +46 plus 4, +8 minus 3, +20 plus 3. Over eight
                        // frames the first record's +32 moves by 24.
                        if (c.A3 == 0)
                        {
                            c.A0 = ram.ReadU16(c.A2 + 22);
                            c.A1 = ram.ReadU16(c.A2 + 46);
                            c.V0 = ram.ReadU16(c.A2 + 32);
                            c.V1 = ram.ReadU16(c.A2 + 44);
                            c.A0 = c.A0 - 4;
                            c.A1 = c.A1 + 2;
                            c.V0 = c.V0 - 3;
                            c.V1 = c.V1 + 3;
                            ram.WriteU16(c.A2 + 32, (ushort)c.V0);
                            ram.WriteU16(c.A2 + 44, (ushort)c.V1);
                        }
                        else
                        {
                            c.A0 = ram.ReadU16(c.A2 + 22);
                            c.A1 = ram.ReadU16(c.A2 + 46);
                            c.V0 = ram.ReadU16(c.A2 + 8);
                            c.V1 = ram.ReadU16(c.A2 + 20);
                            c.A0 = c.A0 - 2;
                            c.A1 = c.A1 + 4;
                            c.V0 = c.V0 - 3;
                            c.V1 = c.V1 + 3;
                            ram.WriteU16(c.A2 + 8, (ushort)c.V0);
                            ram.WriteU16(c.A2 + 20, (ushort)c.V1);
                        }
                        // Both records copy the new +22 into +10 and the new +46 into +34.
                        ram.WriteU16(c.A2 + 22, (ushort)c.A0);
                        ram.WriteU16(c.A2 + 10, (ushort)c.A0);
                        ram.WriteU16(c.A2 + 46, (ushort)c.A1);
                        ram.WriteU16(c.A2 + 34, (ushort)c.A1);
                        c.A2 = ram.ReadU32(c.A2 + 0);
                        c.A3 = c.A3 + 1;
                        c.V0 = (int)c.A3 < 2 ? 1u : 0u;
                    } while (c.V0 != 0);
                    // AdvanceBoxFrame repeats this handler for 8 frames before advancing the step.
                    AdvanceBoxFrame();
                    return;
                }
                // Opening handler. From the frame count t at +124, it places three records after
                // the indexed one around the value 128, using per-frame halfword tables, for 8
                // frames.
                case 2149266132u:
                {
                    c.A3 = 0;
                    c.A2 = 2454257664u;
                    c.A1 = ram.ReadU16(c.S1 + 124);
                    c.A2 = c.A2 | 9363;
                    // V1 = 12(t+1) and A0 = 120t; for example, t = 7 gives 96 and 840.
                    c.V0 = c.A1 + 1;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.A0 = c.A1 << 4;
                    c.A0 = c.A0 - c.A1;
                    c.A0 = c.A0 << 3;
                    // The signed 64-bit product with the OR-combined constant keeps its high word.
                    // Adding A0, shifting right by 2 and subtracting A0's sign bit scales A0 down.
                    // Traced: t = 1 gives A0 = 120, HI = -52, result 17; t = 7 gives A0 = 840, HI
                    // = -360, result (−360+840)>>2 = 120.
                    long mulResult = (long)(int)c.A0 * (long)(int)c.A2;
                    c.LO = (uint)mulResult;
                    c.HI = (uint)(mulResult >> 32);
                    c.V0 = 128;
                    // T1 = 128 − 12(t+1) and T0 = 128 + 12(t+1): t = 0 gives 116 and 140, and t =
                    // 7 gives 32 and 224.
                    c.T1 = c.V0 - c.V1;
                    c.T0 = c.V1 + 128;
                    c.V1 = ram.ReadU32(c.S1 + 100);
                    // A1 = 2t indexes the 16-bit tables read below, one entry per frame.
                    c.A1 = c.A1 << 1;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 2148007936u;
                    c.At = c.At + c.V0;
                    c.A2 = ram.ReadU32(c.At + 28652);
                    c.V0 = c.HI;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.A0 = (uint)((int)c.A0 >> 31);
                    c.A0 = c.V0 - c.A0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // A0+104 and 152−A0 start at 104 and 152 and meet T0 and T1 at t = 7 (224
                        // and 32).
                        c.V0 = c.A0 + 104;
                        // First record: +32 = A0+104, +20 = T1, +8 = T0, +44 = 152−A0. +10 and +22
                        // take one table entry plus 167; the byte at +42 drops by 16 and is copied
                        // to +30.
                        if (c.A3 == 0)
                        {
                            ram.WriteU16(c.A2 + 32, (ushort)c.V0);
                            c.V0 = 152;
                            c.V0 = c.V0 - c.A0;
                            ram.WriteU16(c.A2 + 20, (ushort)c.T1);
                            ram.WriteU16(c.A2 + 8, (ushort)c.T0);
                            ram.WriteU16(c.A2 + 44, (ushort)c.V0);
                            c.At = 2149056512u;
                            c.At = c.At + c.A1;
                            c.V0 = ram.ReadU16(c.At + 5832);
                            c.V0 = c.V0 + 167;
                            ram.WriteU16(c.A2 + 22, (ushort)c.V0);
                            ram.WriteU16(c.A2 + 10, (ushort)c.V0);
                            c.V0 = ram.ReadU8(c.A2 + 42);
                            c.At = 2149056512u;
                            c.At = c.At + c.A1;
                            c.V1 = ram.ReadU16(c.At + 5816);
                            c.V0 = c.V0 - 16;
                            c.V1 = c.V1 + 167;
                            ram.WriteU8(c.A2 + 42, (byte)c.V0);
                            ram.WriteU8(c.A2 + 30, (byte)c.V0);
                        }
                        else
                        {
                            // The later records mirror this. +8 and +20 take A0+104 and 152−A0,
                            // while +44 and +32 take T1 and T0. They use the other two tables, and
                            // the byte at +17 drops by 16 and is copied to +5.
                            ram.WriteU16(c.A2 + 8, (ushort)c.V0);
                            c.V0 = 152;
                            c.V0 = c.V0 - c.A0;
                            ram.WriteU16(c.A2 + 20, (ushort)c.V0);
                            ram.WriteU16(c.A2 + 44, (ushort)c.T1);
                            ram.WriteU16(c.A2 + 32, (ushort)c.T0);
                            c.At = 2149056512u;
                            c.At = c.At + c.A1;
                            c.V0 = ram.ReadU16(c.At + 5848);
                            c.V0 = c.V0 + 167;
                            ram.WriteU16(c.A2 + 22, (ushort)c.V0);
                            ram.WriteU16(c.A2 + 10, (ushort)c.V0);
                            c.V0 = ram.ReadU8(c.A2 + 17);
                            c.At = 2149056512u;
                            c.At = c.At + c.A1;
                            c.V1 = ram.ReadU16(c.At + 5864);
                            c.V0 = c.V0 - 16;
                            c.V1 = c.V1 + 167;
                            ram.WriteU8(c.A2 + 17, (byte)c.V0);
                            ram.WriteU8(c.A2 + 5, (byte)c.V0);
                        }
                        // +34 and +46 take the second table entry plus 167 in either branch.
                        ram.WriteU16(c.A2 + 46, (ushort)c.V1);
                        ram.WriteU16(c.A2 + 34, (ushort)c.V1);
                        c.A2 = ram.ReadU32(c.A2 + 0);
                        c.A3 = c.A3 + 1;
                        // The loop runs three times with no null test, so the chain must have at
                        // least three records after the indexed one.
                        c.V0 = (int)c.A3 < 3 ? 1u : 0u;
                    } while (c.V0 != 0);
                    AdvanceBoxFrame();
                    return;
                }
                // Display handler. It clears +50 of the indexed record and sets its +8 to 128
                // minus the width saved at +126; for example, 40 gives 88. It counts +124 and
                // takes the DespawnOrb path once the count reaches 97.
                case 2149266508u:
                {
                    c.V1 = ram.ReadU32(c.S1 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652;
                    c.A2 = c.V0 + c.V1;
                    c.V1 = ram.ReadU16(c.S1 + 126);
                    c.V0 = 128;
                    ram.WriteU16(c.A2 + 50, (ushort)0);
                    c.V0 = c.V0 - c.V1;
                    ram.WriteU16(c.A2 + 8, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.S1 + 124);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S1 + 124, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.S1 + 124);
                    // With +124 starting at 0, the entity finishes normally for 96 frames and
                    // takes the despawn path on the 97th.
                    c.V0 = c.V0 < 97 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        FinishOrbFrame();
                        return;
                    }
                    DespawnOrb();
                    return;
                }
                // This step only runs the shared tail.
                case 2149266860u:
                    FinishOrbFrame();
                    return;
                // Box setup handler, working on the address in S0. It initializes the object, sets
                // flag bit 16, toggles bit 27 (0x8000000) at +52, and requests records with A0 = 4
                // and A1 = 3.
                case 2149267752u:
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2448;
                    c.RA = 2149267768u;
                    InitializeEntity_rnz0(c, m);
                    c.V1 = 65536u;
                    c.V0 = ram.ReadU32(c.S0 + 52);
                    c.A0 = ram.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 | c.V1;
                    c.V1 = 134217728u;
                    c.V0 = c.V0 ^ c.V1;
                    ram.WriteU32(c.S0 + 52, c.V0);
                    // A +48 of 0 is replaced by 96, the limit the box lifetime handler compares
                    // its frame count against.
                    if (c.A0 == 0)
                    {
                        c.V0 = 96;
                        ram.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }
                    c.A0 = 4;
                    c.V0 = 2147745792u;
                    c.V0 = ram.ReadU32(c.V0 - 14408);
                    c.A1 = 3;
                    c.RA = 2149267832u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = unchecked((uint)-1);
                    // A -1 result resets the step to 0, so setup retries on the next frame.
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        ram.WriteU16(c.S0 + 44, (ushort)0);
                        RestoreBoxRegisters();
                        return;
                    }
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652;
                    c.A1 = c.V0 + c.V1;
                    c.V0 = ram.ReadU32(c.S0 + 52);
                    c.V1 = 8388608u;
                    ram.WriteU32(c.S0 + 100, c.A0);
                    c.V0 = c.V0 | c.V1;
                    ram.WriteU32(c.S0 + 52, c.V0);
                    // Every record in the chain, starting with the indexed one, gets +50 = 8. This
                    // loop stops on a null link rather than after a fixed count.
                    if (c.A1 != 0)
                    {
                        c.V0 = 8;
                        do
                        {
                            Interrupts.Poll(c, m);
                            ram.WriteU16(c.A1 + 50, (ushort)c.V0);
                            c.A1 = ram.ReadU32(c.A1 + 0);
                        } while (c.A1 != 0);
                    }
                    // The 32-bit pointer at +124 is read as a byte stream. Its first two bytes go
                    // to +128 and +130, used below as width and height, and the pointer moves past
                    // them to the text that follows.
                    c.A0 = ram.ReadU32(c.S0 + 124);
                    c.V0 = ram.ReadU8(c.A0 + 0);
                    ram.WriteU16(c.S0 + 128, (ushort)c.V0);
                    c.V0 = ram.ReadU32(c.S0 + 124);
                    c.V1 = ram.ReadU8(c.A0 + 1);
                    c.V0 = c.V0 + 2;
                    ram.WriteU32(c.S0 + 124, c.V0);
                    ram.WriteU16(c.S0 + 130, (ushort)c.V1);
                    RestoreBoxRegisters();
                    return;
                }
                // Box frame handler. It clears a 64-wide area at (0, 384) as tall as +130, gives
                // the indexed record the image layout, and gives each later record a border around
                // the position at +2/+6.
                case 2149267980u:
                {
                    c.A0 = c.SP + 32;
                    c.A1 = 0;
                    c.A2 = 0;
                    c.V0 = 384;
                    ram.WriteU16(c.SP + 34, (ushort)c.V0);
                    c.V0 = 64;
                    ram.WriteU16(c.SP + 32, (ushort)0);
                    ram.WriteU16(c.SP + 36, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.S0 + 130);
                    c.A3 = 0;
                    ram.WriteU16(c.SP + 38, (ushort)c.V0);
                    c.RA = 2149268028u;
                    SoTN_main.ClearImage(c, m);
                    c.V1 = ram.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652;
                    c.A1 = c.V0 + c.V1;
                    c.A2 = 0;
                    if (c.A1 != 0)
                    {
                        c.A0 = 128;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = 3;
                            // First record: +8 = X − w/2 and +10 = Y − h/2, where X and Y are the
                            // halfwords at +2 and +6 and w and h are those at +128 and +130; X =
                            // 100 with w = 40 gives 80. The low bytes of w and h go to +24 and
                            // +25.
                            if (c.A2 == 0)
                            {
                                c.V0 = 6;
                                ram.WriteU8(c.A1 + 7, (byte)c.V0);
                                c.V0 = 16;
                                ram.WriteU16(c.A1 + 26, (ushort)c.V0);
                                c.V0 = ram.ReadU16(c.S0 + 128);
                                c.V1 = ram.ReadU16(c.S0 + 2);
                                c.V0 = c.V0 >> 1;
                                c.V1 = c.V1 - c.V0;
                                ram.WriteU16(c.A1 + 8, (ushort)c.V1);
                                c.V0 = ram.ReadU16(c.S0 + 130);
                                c.V1 = ram.ReadU16(c.S0 + 6);
                                ram.WriteU8(c.A1 + 12, (byte)0);
                                ram.WriteU8(c.A1 + 13, (byte)c.A0);
                                c.V0 = c.V0 >> 1;
                                c.V1 = c.V1 - c.V0;
                                ram.WriteU16(c.A1 + 10, (ushort)c.V1);
                                c.V0 = ram.ReadU8(c.S0 + 128);
                                ram.WriteU8(c.A1 + 24, (byte)c.V0);
                                c.V1 = ram.ReadU8(c.S0 + 130);
                                c.V0 = 417;
                                ram.WriteU16(c.A1 + 14, (ushort)c.V0);
                                c.V0 = 509;
                                ram.WriteU16(c.A1 + 38, (ushort)c.V0);
                                c.V0 = 8;
                                ram.WriteU16(c.A1 + 50, (ushort)c.V0);
                                ram.WriteU8(c.A1 + 25, (byte)c.V1);
                            }
                            else
                            {
                                // Later records span X − w/2 − 4 to X + w/2 + 4 on +8/+32 and
                                // +20/+44, which is 76 to 124 for the example. Their byte triples
                                // are cleared first.
                                ram.WriteU8(c.A1 + 7, (byte)c.V0);
                                c.V1 = ram.ReadU16(c.S0 + 128);
                                c.V0 = ram.ReadU16(c.S0 + 2);
                                c.V1 = c.V1 >> 1;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 - 4;
                                ram.WriteU16(c.A1 + 32, (ushort)c.V0);
                                ram.WriteU16(c.A1 + 8, (ushort)c.V0);
                                c.V1 = ram.ReadU16(c.S0 + 128);
                                c.V0 = ram.ReadU16(c.S0 + 2);
                                ram.WriteU8(c.A1 + 40, (byte)0);
                                ram.WriteU8(c.A1 + 28, (byte)0);
                                ram.WriteU8(c.A1 + 16, (byte)0);
                                ram.WriteU8(c.A1 + 4, (byte)0);
                                ram.WriteU8(c.A1 + 41, (byte)0);
                                ram.WriteU8(c.A1 + 29, (byte)0);
                                ram.WriteU8(c.A1 + 17, (byte)0);
                                ram.WriteU8(c.A1 + 5, (byte)0);
                                ram.WriteU8(c.A1 + 42, (byte)0);
                                ram.WriteU8(c.A1 + 30, (byte)0);
                                ram.WriteU8(c.A1 + 18, (byte)0);
                                ram.WriteU8(c.A1 + 6, (byte)0);
                                c.V1 = c.V1 >> 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 + 4;
                                ram.WriteU16(c.A1 + 44, (ushort)c.V0);
                                ram.WriteU16(c.A1 + 20, (ushort)c.V0);
                                c.V0 = 1;
                                // The second record sits at Y − h/2 − 4 with 128 in its
                                // +6/+18/+30/+42 bytes. Every record after it sits at Y + h/2 + 4
                                // with 128 in +5/+17/+29/+41.
                                if (c.A2 == c.V0)
                                {
                                    c.V1 = ram.ReadU16(c.S0 + 130);
                                    c.V0 = ram.ReadU16(c.S0 + 6);
                                    ram.WriteU8(c.A1 + 42, (byte)c.A0);
                                    ram.WriteU8(c.A1 + 30, (byte)c.A0);
                                    ram.WriteU8(c.A1 + 18, (byte)c.A0);
                                    ram.WriteU8(c.A1 + 6, (byte)c.A0);
                                    c.V1 = c.V1 >> 1;
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = c.V0 - 4;
                                }
                                else
                                {
                                    c.V1 = ram.ReadU16(c.S0 + 130);
                                    c.V0 = ram.ReadU16(c.S0 + 6);
                                    ram.WriteU8(c.A1 + 41, (byte)c.A0);
                                    ram.WriteU8(c.A1 + 29, (byte)c.A0);
                                    ram.WriteU8(c.A1 + 17, (byte)c.A0);
                                    ram.WriteU8(c.A1 + 5, (byte)c.A0);
                                    c.V1 = c.V1 >> 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 + 4;
                                }
                                ram.WriteU16(c.A1 + 46, (ushort)c.V0);
                                ram.WriteU16(c.A1 + 34, (ushort)c.V0);
                                ram.WriteU16(c.A1 + 22, (ushort)c.V0);
                                ram.WriteU16(c.A1 + 10, (ushort)c.V0);
                                c.V0 = 508;
                                ram.WriteU16(c.A1 + 38, (ushort)c.V0);
                                c.V0 = 17;
                                ram.WriteU16(c.A1 + 50, (ushort)c.V0);
                            }
                            c.A1 = ram.ReadU32(c.A1 + 0);
                            if (c.A1 == 0)
                            {
                                break;
                            }
                            c.A2 = c.A2 + 1;
                        }
                        c.A2 = c.A2 + 1;
                    }
                    // The step advances once the chain has been laid out.
                    c.V0 = ram.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S0 + 44, (ushort)c.V0);
                    RestoreBoxRegisters();
                    return;
                }
                // Box text handler. It clears (w/2)·h bytes of the buffer, renders the string at
                // +124 with BlitChar_rnz0 using w/2 as the stride, uploads the buffer at (0, 384)
                // with LoadTPage, and advances through AdvanceBoxState.
                case 2149268456u:
                {
                    c.V0 = ram.ReadU16(c.S0 + 128);
                    c.V1 = ram.ReadU16(c.S0 + 130);
                    c.V0 = c.V0 >> 1;
                    // The byte count is (w/2)·h; for example, w = 40 and h = 16 give 320. A zero
                    // or negative product skips the clearing loop.
                    long mulResult = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)mulResult;
                    c.HI = (uint)(mulResult >> 32);
                    c.S2 = 2148007936u;
                    c.S2 = c.S2 - 4124;
                    c.S1 = c.S2;
                    c.A0 = ram.ReadU32(c.S0 + 124);
                    c.A2 = 0;
                    c.V0 = c.LO;
                    ram.WriteU16(c.SP + 40, (ushort)0);
                    if ((int)c.V0 > 0)
                    {
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            ram.WriteU8(c.S1, (byte)0);
                            c.V0 = ram.ReadU16(c.S0 + 128);
                            c.V1 = ram.ReadU16(c.S0 + 130);
                            c.V0 = c.V0 >> 1;
                            // The loop bound is recomputed from +128 and +130 on every iteration.
                            long mulResult2 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)mulResult2;
                            c.HI = (uint)(mulResult2 >> 32);
                            c.A2 = c.A2 + 1;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            c.S1 = c.S1 + 1;
                        }
                        c.S1 = c.S1 + 1;
                        c.S1 = c.S2;
                    }
                    c.S3 = 1;
                    // Byte 0 ends the string. Byte 1 (S3) skips itself, resets SP+40 and moves the
                    // destination to buffer + w·8, which is 16 rows of w/2 bytes measured from the
                    // buffer start. Any other byte is rendered, and BlitChar_rnz0's V0 becomes the
                    // next string pointer.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ram.ReadU8(c.A0);
                        c.A1 = 0;
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.A1 = c.SP + 40;
                        if (c.V0 == c.S3)
                        {
                            c.V0 = ram.ReadU16(c.S0 + 128);
                            c.A0 = c.A0 + 1;
                            ram.WriteU16(c.SP + 40, (ushort)0);
                            c.V0 = c.V0 << 3;
                            c.S1 = c.S2 + c.V0;
                            continue;
                        }
                        c.A3 = ram.ReadU16(c.S0 + 128);
                        c.A2 = c.S1;
                        c.A3 = c.A3 >> 1;
                        c.RA = 2149268616u;
                        BlitChar_rnz0(c, m);
                        c.A0 = c.V0;
                    }
                    // A1 is still 0 from the terminator branch. The stack arguments give y = 384,
                    // width = +128 and height = +130.
                    c.A0 = c.S2;
                    c.V0 = 384;
                    ram.WriteU32(c.SP + 16, c.V0);
                    c.V0 = ram.ReadU16(c.S0 + 128);
                    c.A2 = 0;
                    ram.WriteU32(c.SP + 20, c.V0);
                    c.V0 = ram.ReadU16(c.S0 + 130);
                    c.A3 = 0;
                    ram.WriteU32(c.SP + 24, c.V0);
                    c.RA = 2149268664u;
                    SoTN_main.LoadTPage(c, m);
                    AdvanceBoxState();
                    return;
                }
                // Box opening handler. It counts frames k at +134 and moves record edges apart by
                // ((h+8)·k)/8; for example, h = 16 and k = 4 give 12. It advances once k reaches
                // 8, when the offset equals h + 8.
                case 2149268672u:
                {
                    c.V0 = ram.ReadU16(c.S0 + 134);
                    c.V1 = ram.ReadU32(c.S0 + 100);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S0 + 134, (ushort)c.V0);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 2148007936u;
                    c.At = c.At + c.V0;
                    c.A1 = ram.ReadU32(c.At + 28652);
                    c.A2 = 0;
                    if (c.A1 != 0)
                    {
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = ram.ReadU16(c.S0 + 130);
                            c.V1 = ram.ReadU16(c.S0 + 134);
                            c.V0 = c.V0 + 8;
                            long mulResult = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)mulResult;
                            c.HI = (uint)(mulResult >> 32);
                            c.V0 = c.LO;
                            // Adding 7 to a negative product before the arithmetic shift makes the
                            // division by 8 round toward zero.
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            // The first record after the indexed one sets +34/+46 to its +10 plus
                            // the offset and lowers byte +18 by 16 into +18 and +6. Later records
                            // set +10/+22 to their +34 minus the offset and lower byte +41 into
                            // +41 and +29.
                            if (c.A2 == 0)
                            {
                                c.V1 = ram.ReadU16(c.A1 + 10);
                                c.A0 = ram.ReadU8(c.A1 + 18);
                                c.V1 = c.V1 + c.V0;
                                c.A0 = c.A0 - 16;
                                ram.WriteU16(c.A1 + 46, (ushort)c.V1);
                                ram.WriteU16(c.A1 + 34, (ushort)c.V1);
                                ram.WriteU8(c.A1 + 18, (byte)c.A0);
                                ram.WriteU8(c.A1 + 6, (byte)c.A0);
                            }
                            else
                            {
                                c.V1 = ram.ReadU16(c.A1 + 34);
                                c.A0 = ram.ReadU8(c.A1 + 41);
                                c.V1 = c.V1 - c.V0;
                                c.A0 = c.A0 - 16;
                                ram.WriteU16(c.A1 + 22, (ushort)c.V1);
                                ram.WriteU16(c.A1 + 10, (ushort)c.V1);
                                ram.WriteU8(c.A1 + 41, (byte)c.A0);
                                ram.WriteU8(c.A1 + 29, (byte)c.A0);
                            }
                            c.A1 = ram.ReadU32(c.A1 + 0);
                            if (c.A1 == 0)
                            {
                                break;
                            }
                            c.A2 = c.A2 + 1;
                        }
                        c.A2 = c.A2 + 1;
                    }
                    c.V1 = ram.ReadU16(c.S0 + 134);
                    c.V0 = 8;
                    if (c.V1 != c.V0)
                    {
                        RestoreBoxRegisters();
                        return;
                    }
                    AdvanceBoxState();
                    return;
                }
                // Box lifetime handler. It clears +50 of the indexed record and counts +134. Once
                // the count exceeds +48, it calls the same fixed-address routine DespawnOrb uses,
                // with the object in A0. With +48 = 96 and +134 starting at 0, that happens on the
                // 97th frame.
                case 2149268932u:
                {
                    c.V1 = ram.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 2148007936u;
                    c.At = c.At + c.V0;
                    // 28652 + 50 addresses the +50 halfword of the indexed record.
                    ram.WriteU16(c.At + 28702, (ushort)0);
                    c.V0 = ram.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S0 + 134, (ushort)c.V0);
                    c.V1 = ram.ReadU16(c.S0 + 134);
                    c.V0 = ram.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 < c.V1 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149269020u;
                        Dispatcher.Call(c, m, 2149253148u);
                    }
                    RestoreBoxRegisters();
                    return;
                }
                // Any other table word is called as a code address, and this method then returns
                // without reloading registers or popping its frame.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

            // Reloads RA and S0–S5 from the slots the prologue filled and pops the 80-byte frame;
            // every orb exit ends with this.
            void RestoreOrbRegisters()
            {
                c.RA = ram.ReadU32(c.SP + 72);
                c.S5 = ram.ReadU32(c.SP + 68);
                c.S4 = ram.ReadU32(c.SP + 64);
                c.S3 = ram.ReadU32(c.SP + 60);
                c.S2 = ram.ReadU32(c.SP + 56);
                c.S1 = ram.ReadU32(c.SP + 52);
                c.S0 = ram.ReadU32(c.SP + 48);
                c.SP = c.SP + 80;
            }

            // Calls the fixed-address routine with the entity in A0, then unwinds the frame.
            void DespawnOrb()
            {
                c.A0 = c.S1;
                c.RA = 2149266612u;
                Dispatcher.Call(c, m, 2149253148u);
                RestoreOrbRegisters();
            }

            // Counts frames in +124. On the call that brings it to 8, it zeroes the counter and
            // advances the step, so the calling handler runs for exactly 8 frames. It always
            // finishes with the shared tail.
            void AdvanceBoxFrame()
            {
                c.V0 = ram.ReadU16(c.S1 + 124);
                c.V1 = 8;
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = c.V0 & 65535;
                if (c.V0 == c.V1)
                {
                    c.V0 = ram.ReadU16(c.S1 + 44);
                    ram.WriteU16(c.S1 + 124, (ushort)0);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S1 + 44, (ushort)c.V0);
                }
                FinishOrbFrame();
            }

            // Shared tail. For steps 0 and 1 it blinks the entity and spawns a node every fifth
            // frame; for every step it then animates the spawned nodes and unwinds the frame.
            void FinishOrbFrame()
            {
                c.V0 = ram.ReadU16(c.S1 + 44);
                c.V0 = c.V0 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A1 = 2147745792u;
                    // BlinkItem_rnz0 gets the entity in A0 and a halfword read from memory in A1.
                    c.A1 = ram.ReadU16(c.A1 - 13928);
                    c.A0 = c.S1;
                    c.RA = 2149266896u;
                    BlinkItem_rnz0(c, m);
                    c.V0 = ram.ReadU32(c.S1 + 100);
                    // A3 runs 2, 1, 0, so three links are followed and A2 lands on the fourth
                    // record of the chain; none of those three links may be null.
                    c.A3 = 2;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 + 28652;
                    c.A2 = c.V1 + c.V0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A2 = ram.ReadU32(c.A2 + 0);
                        c.A3 = c.A3 - 1;
                    } while ((int)c.A3 >= 0);
                    // +128 is a countdown. Nonzero values are decremented; at 0 a node is spawned
                    // and the countdown reloads with 4, so spawns happen on every fifth frame.
                    c.V0 = ram.ReadU16(c.S1 + 128);
                    c.A3 = 0;
                    if (c.V0 != 0)
                    {
                        c.V0 = ram.ReadU16(c.S1 + 128);
                        c.V0 = c.V0 - 1;
                        ram.WriteU16(c.S1 + 128, (ushort)c.V0);
                    }
                    else
                    {
                        // The search checks at most four records from the fourth for one whose +50
                        // is 8. If none matches, nothing is spawned, but the countdown still
                        // reloads and +130 still advances.
                        c.V1 = 8;
                        bool freeSparkle = false;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = ram.ReadU16(c.A2 + 50);
                            if (c.V0 == c.V1)
                            {
                                c.A3 = c.A3 + 1;
                                freeSparkle = true;
                                break;
                            }
                            c.A3 = c.A3 + 1;
                            c.A2 = ram.ReadU32(c.A2 + 0);
                            c.V0 = (int)c.A3 < 4 ? 1u : 0u;
                        } while (c.V0 != 0);
                        // The chosen node is centred on X+dx, Y+dy, spanning ±6, where X and Y are
                        // the entity halfwords at +2 and +6. dx and dy come from two 8-entry
                        // halfword tables indexed by +130 & 7. It gets 128 in its byte triples,
                        // 127 at +38, age 0 at +19 and 55 at +50.
                        if (freeSparkle)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = 26;
                            ram.WriteU16(c.A2 + 26, (ushort)c.V0);
                            c.V0 = 433;
                            ram.WriteU16(c.A2 + 14, (ushort)c.V0);
                            c.V0 = 16;
                            ram.WriteU8(c.A2 + 48, (byte)c.V0);
                            ram.WriteU8(c.A2 + 24, (byte)c.V0);
                            c.V0 = 80;
                            ram.WriteU8(c.A2 + 25, (byte)c.V0);
                            ram.WriteU8(c.A2 + 13, (byte)c.V0);
                            c.V0 = 96;
                            ram.WriteU8(c.A2 + 36, (byte)0);
                            ram.WriteU8(c.A2 + 12, (byte)0);
                            ram.WriteU8(c.A2 + 49, (byte)c.V0);
                            ram.WriteU8(c.A2 + 37, (byte)c.V0);
                            c.V1 = ram.ReadU16(c.S1 + 130);
                            c.S0 = ram.ReadU16(c.S1 + 2);
                            c.V1 = c.V1 & 7;
                            c.V1 = c.V1 << 1;
                            c.At = 2149056512u;
                            c.At = c.At + c.V1;
                            c.V0 = ram.ReadU16(c.At + 5880);
                            c.V0 = c.S0 + c.V0;
                            c.A0 = c.V0 - 6;
                            c.V0 = c.V0 + 6;
                            ram.WriteU16(c.A2 + 32, (ushort)c.A0);
                            ram.WriteU16(c.A2 + 8, (ushort)c.A0);
                            ram.WriteU16(c.A2 + 44, (ushort)c.V0);
                            ram.WriteU16(c.A2 + 20, (ushort)c.V0);
                            c.S0 = ram.ReadU16(c.S1 + 6);
                            c.At = 2149056512u;
                            c.At = c.At + c.V1;
                            c.V1 = ram.ReadU16(c.At + 5896);
                            c.V0 = 128;
                            ram.WriteU8(c.A2 + 40, (byte)c.V0);
                            ram.WriteU8(c.A2 + 28, (byte)c.V0);
                            ram.WriteU8(c.A2 + 16, (byte)c.V0);
                            ram.WriteU8(c.A2 + 4, (byte)c.V0);
                            ram.WriteU8(c.A2 + 41, (byte)c.V0);
                            ram.WriteU8(c.A2 + 29, (byte)c.V0);
                            ram.WriteU8(c.A2 + 17, (byte)c.V0);
                            ram.WriteU8(c.A2 + 5, (byte)c.V0);
                            ram.WriteU8(c.A2 + 42, (byte)c.V0);
                            ram.WriteU8(c.A2 + 30, (byte)c.V0);
                            c.V1 = c.S0 + c.V1;
                            c.A0 = c.V1 - 6;
                            c.V1 = c.V1 + 6;
                            ram.WriteU16(c.A2 + 22, (ushort)c.A0);
                            ram.WriteU16(c.A2 + 10, (ushort)c.A0);
                            ram.WriteU16(c.A2 + 46, (ushort)c.V1);
                            ram.WriteU16(c.A2 + 34, (ushort)c.V1);
                            ram.WriteU8(c.A2 + 18, (byte)c.V0);
                            ram.WriteU8(c.A2 + 6, (byte)c.V0);
                            c.V0 = 127;
                            ram.WriteU16(c.A2 + 38, (ushort)c.V0);
                            c.V0 = 55;
                            ram.WriteU8(c.A2 + 19, (byte)0);
                            ram.WriteU16(c.A2 + 50, (ushort)c.V0);
                        }
                        // +130 advances on every spawn attempt, cycling the table index through
                        // 0–7.
                        c.V0 = ram.ReadU16(c.S1 + 130);
                        c.V1 = 4;
                        ram.WriteU16(c.S1 + 128, (ushort)c.V1);
                        c.V0 = c.V0 + 1;
                        ram.WriteU16(c.S1 + 130, (ushort)c.V0);
                    }
                }
                // Animation pass over every record from the fourth to the end of the chain.
                // Records whose +50 is 8 are skipped; the others are shrunk, faded and aged by
                // one.
                c.V0 = ram.ReadU32(c.S1 + 100);
                c.A3 = 2;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652;
                c.A2 = c.V1 + c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A2 = ram.ReadU32(c.A2 + 0);
                    c.A3 = c.A3 - 1;
                } while ((int)c.A3 >= 0);
                c.A3 = 8;
                if (c.A2 != 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ram.ReadU16(c.A2 + 50);
                        if (c.V0 != c.A3)
                        {
                            c.V0 = ram.ReadU8(c.A2 + 19);
                            c.V0 = c.V0 & 3;
                            // When age & 3 is nonzero, +22 and +46 drop by one and their old
                            // values go to +10 and +34. Otherwise +46/+34 drop by 2, +32 rises by
                            // 1 and +44 drops by 1, with the old +32 and +44 going to +8 and +20.
                            if (c.V0 != 0)
                            {
                                c.V1 = ram.ReadU16(c.A2 + 22);
                                c.A0 = ram.ReadU16(c.A2 + 46);
                                c.V0 = c.V1 - 1;
                                ram.WriteU16(c.A2 + 22, (ushort)c.V0);
                                c.V0 = c.A0 - 1;
                                ram.WriteU16(c.A2 + 10, (ushort)c.V1);
                                ram.WriteU16(c.A2 + 46, (ushort)c.V0);
                                ram.WriteU16(c.A2 + 34, (ushort)c.A0);
                            }
                            else
                            {
                                c.V0 = ram.ReadU16(c.A2 + 46);
                                c.V1 = ram.ReadU16(c.A2 + 32);
                                c.A0 = ram.ReadU16(c.A2 + 44);
                                c.V0 = c.V0 - 2;
                                ram.WriteU16(c.A2 + 46, (ushort)c.V0);
                                ram.WriteU16(c.A2 + 34, (ushort)c.V0);
                                c.V0 = c.V1 + 1;
                                ram.WriteU16(c.A2 + 32, (ushort)c.V0);
                                c.V0 = c.A0 - 1;
                                ram.WriteU16(c.A2 + 8, (ushort)c.V1);
                                ram.WriteU16(c.A2 + 44, (ushort)c.V0);
                                ram.WriteU16(c.A2 + 20, (ushort)c.A0);
                            }
                            // Each of the three byte groups (+4/+16/+28/+40, +5/+17/+29/+41,
                            // +6/+18/+30/+42) drops by 6 per frame, taking its value from the +40,
                            // +41 or +42 byte.
                            c.V1 = ram.ReadU8(c.A2 + 40);
                            c.A0 = ram.ReadU8(c.A2 + 41);
                            c.V0 = ram.ReadU8(c.A2 + 19);
                            c.V1 = c.V1 - 6;
                            c.V0 = c.V0 + 1;
                            ram.WriteU8(c.A2 + 19, (byte)c.V0);
                            c.V0 = ram.ReadU8(c.A2 + 42);
                            c.A1 = ram.ReadU8(c.A2 + 19);
                            c.A0 = c.A0 - 6;
                            ram.WriteU8(c.A2 + 40, (byte)c.V1);
                            ram.WriteU8(c.A2 + 28, (byte)c.V1);
                            ram.WriteU8(c.A2 + 16, (byte)c.V1);
                            ram.WriteU8(c.A2 + 4, (byte)c.V1);
                            ram.WriteU8(c.A2 + 41, (byte)c.A0);
                            ram.WriteU8(c.A2 + 29, (byte)c.A0);
                            ram.WriteU8(c.A2 + 17, (byte)c.A0);
                            ram.WriteU8(c.A2 + 5, (byte)c.A0);
                            c.V0 = c.V0 - 6;
                            // A node whose age reaches 17 gets +50 = 8 again and can be reused.
                            // Starting from 128, its bytes have dropped by 6 × 17 = 102, to 26.
                            c.A1 = c.A1 < 17 ? 1u : 0u;
                            ram.WriteU8(c.A2 + 42, (byte)c.V0);
                            ram.WriteU8(c.A2 + 30, (byte)c.V0);
                            ram.WriteU8(c.A2 + 18, (byte)c.V0);
                            ram.WriteU8(c.A2 + 6, (byte)c.V0);
                            if (c.A1 == 0)
                            {
                                ram.WriteU16(c.A2 + 50, (ushort)c.A3);
                            }
                        }
                        c.A2 = ram.ReadU32(c.A2 + 0);
                    } while (c.A2 != 0);
                }
                RestoreOrbRegisters();
            }

            // Reloads RA, S3, S2, S1 and S0 from frame offsets 72, 68, 64, 60 and 56 and pops 80
            // bytes; the box handlers end here.
            void RestoreBoxRegisters()
            {
                c.RA = ram.ReadU32(c.SP + 72);
                c.S3 = ram.ReadU32(c.SP + 68);
                c.S2 = ram.ReadU32(c.SP + 64);
                c.S1 = ram.ReadU32(c.SP + 60);
                c.S0 = ram.ReadU32(c.SP + 56);
                c.SP = c.SP + 80;
            }

            // Clears the box frame counter at +134, advances the step and unwinds.
            void AdvanceBoxState()
            {
                c.V0 = ram.ReadU16(c.S0 + 44);
                ram.WriteU16(c.S0 + 134, (ushort)0);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S0 + 44, (ushort)c.V0);
                RestoreBoxRegisters();
            }
        }
    }
}
