/*
 * Runs one frame of a per-entity state machine whose step number sits at entity offset 0x2C. The
 * step picks a code address from a seven-entry table, and that address chooses which block below
 * runs. The first block initializes the entity, gets a record index from an indirect call and
 * configures a linked chain of 0x34-byte records. The next blocks move and rotate those records in
 * 8 groups of 24 pairs, project them with the geometry routines in SoTN_main, and rebuild a square
 * in the first record around the entity's halfwords at 0x02 and 0x06. Further blocks move the
 * entity with MoveEntity_nz0, test flags returned by an indirect call, shrink the square, and load
 * fields at 0x26, 0x28 and 0x30 from a halfword table. A0 must hold the entity address on entry,
 * and the callee-saved registers are spilled to a 0xE8-byte frame and restored on every path
 * except the fallback dispatch.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityLifeUpSpawn_nz0(CpuContext c, IMemory m)
    {
        // The memory object is cast to PSMemory, so callers must pass that concrete type or the
        // cast throws InvalidCastException.
        PSMemory pm = (PSMemory) m;
        // Allocate a 0xE8-byte frame: callee-saved registers go at 0xC0 to 0xE4, words 0x10 to
        // 0x24 carry extra stack arguments for RotTransPers4, and 0x28 to 0xAC hold locals for the
        // geometry calls.
        c.SP -= 0xE8;
        pm.WriteU32(c.SP+0xC8, c.S2);
        // S2 keeps the entity address, and every entity field below is read as S2 plus an offset;
        // the only exception is the initialization record loops, which reuse S2 as a counter.
        c.S2 = c.A0;
        pm.WriteU32(c.SP+0xE4, c.RA);
        pm.WriteU32(c.SP+0xE0, c.FP);
        pm.WriteU32(c.SP+0xDC, c.S7);
        pm.WriteU32(c.SP+0xD8, c.S6);
        pm.WriteU32(c.SP+0xD4, c.S5);
        pm.WriteU32(c.SP+0xD0, c.S4);
        pm.WriteU32(c.SP+0xCC, c.S3);
        pm.WriteU32(c.SP+0xC4, c.S1);
        pm.WriteU32(c.SP+0xC0, c.S0);
        // The step halfword at 0x2C picks the handler; values of 7 and above run nothing and fall
        // straight to the restore sequence.
        c.V1 = pm.ReadU16(c.S2+0x2C);
        c.V0 = (c.V1 < 7 ? 1U: 0);
        if (c.V0 == 0) {
            c.V0 = (c.V1 << 2);
        }
        else {
            c.V0 = (c.V1 << 2);
            // The table holds seven 32-bit code addresses starting at 0x801B093C, so step 3 reads
            // the word at 0x801B0948; the address read is then matched against the known targets
            // below.
            c.At = 0x801B0000U;
            c.At += c.V0;
            c.V0 = pm.ReadU32(c.At+0x93C);
            uint target = c.V0;
            // Initialization step: InitializeEntity_nz0 runs with A0 = 0x80180BF8, then the
            // halfwords at 0x54 and 0x56 are set to 2 and 0.
            if (target == 0x801CA1BCU) {
                c.A0 = 0x80180000U;
                c.A0 += 0xBF8;
                // Before each call, RA is set to the address following the call site, as a MIPS
                // jal would do.
                c.RA = 0x801CA1CCU;
                InitializeEntity_nz0(c,m);
                c.A0 = 0x00000004U;
                c.V0 = 0x00000002U;
                pm.WriteU16(c.S2+0x54, (ushort) c.V0);
                pm.WriteU16(c.S2+0x56, (ushort) 0);
                c.V0 = 0x80040000U;
                // Indirect call through the word stored at 0x8003C7E0, with A0 = 4 and A1 = 0x181;
                // its result is used as a signed 16-bit record index.
                c.V0 = pm.ReadU32(c.V0-0x3820);
                c.A1 = 0x00000181U;
                c.RA = 0x801CA1F0U;
                Dispatcher.Call(c, m, c.V0);
                // The low 16 bits are sign-extended; a value of -1 sets the step to 6 and skips
                // all record setup.
                c.V0 = (c.V0 << 16);
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0XFFFFFFFFU;
                if(c.A0 == c.V0){
                    c.V0 = (c.A0 << 1);
                    c.V0 = 6;
                    pm.WriteU16(c.S2+0x2C, (ushort) c.V0);
                }
                else{
                    // The index is multiplied by 0x34 with shifts and adds (2a, 3a, 12a, 13a,
                    // 52a). For index 3 that gives 0x9C, so S1 = 0x80086FEC + 0x9C = 0x80087088,
                    // the entity's first record.
                    c.V0 = (c.A0 << 1);
                    c.V0 = (c.V0 + c.A0);
                    c.V0 = (c.V0 << 2);
                    c.V0 = (c.V0 + c.A0);
                    c.V0 = (c.V0 << 2);
                    c.V1 = 0x80080000U;
                    c.V1 += 0x6FEC;
                    c.S1 = c.V0 + c.V1;
                    c.V0 = pm.ReadU32(c.S2+0x34);
                    c.V1 = 0x00800000U;
                    // The index is kept at 0x64, where a later step passes it to another indirect
                    // call. The first record's address goes to 0x80, and bit 0x00800000 is ORed
                    // into the word at 0x34 so other bits keep their values.
                    pm.WriteU32(c.S2+0x64, c.A0);
                    pm.WriteU32(c.S2+0x80, c.S1);
                    c.V0 = (c.V0 | c.V1);
                    pm.WriteU32(c.S2+0x34, c.V0);
                    c.V0 = 0x0000001A;
                    // The first record later holds the square rebuilt around the entity each
                    // frame; here its byte pairs at 0x18/0x30, 0x0D/0x19, 0x0C/0x24 and 0x25/0x31
                    // receive matching values.
                    pm.WriteU16(c.S1+0x1A, (ushort)c.V0);
                    c.V0 = 0x0000019F;
                    pm.WriteU16(c.S1+0x0E, (ushort)c.V0);
                    c.V0 = 0x0000003F;
                    pm.WriteU8(c.S1+0x30, (byte)c.V0);
                    pm.WriteU8(c.S1+0x18, (byte)c.V0);
                    c.V0 = 0x000000C0;
                    pm.WriteU8(c.S1+0x19, (byte)c.V0);
                    pm.WriteU8(c.S1+0x0D, (byte)c.V0);
                    c.V0 = 0x000000FF;
                    pm.WriteU8(c.S1+0x24, (byte) 0);
                    pm.WriteU8(c.S1+0x0C, (byte) 0);
                    pm.WriteU8(c.S1+0x31, (byte)c.V0);
                    pm.WriteU8(c.S1+0x25, (byte)c.V0);
                    // All eight corner halfwords at 0x08 to 0x2E receive the entity's halfword at
                    // 0x02; the resize tail of later steps rewrites them, taking the second
                    // coordinate of each pair from offset 0x06.
                    c.V0 = pm.ReadU16(c.S2+0x02);
                    c.S0 = 0;
                    pm.WriteU16(c.S1+0x2C, (ushort)c.V0);
                    pm.WriteU16(c.S1+0x20, (ushort)c.V0);
                    pm.WriteU16(c.S1+0x14, (ushort)c.V0);
                    pm.WriteU16(c.S1+0x08, (ushort)c.V0);
                    c.V1 = pm.ReadU16(c.S2+0x02);
                    c.V0 = 0x000000C0;
                    pm.WriteU16(c.S1+0x26, (ushort)c.V0);
                    c.V0 = 0x00000033;
                    pm.WriteU16(c.S1+0x32, (ushort)c.V0);
                    pm.WriteU16(c.S1+0x2E, (ushort)c.V1);
                    pm.WriteU16(c.S1+0x22, (ushort)c.V1);
                    pm.WriteU16(c.S1+0x16, (ushort)c.V1);
                    pm.WriteU16(c.S1+0x0A, (ushort)c.V1);
                    // The first record's word at 0x00 links to the next record, which heads the
                    // chain of record pairs and is saved at entity offset 0x7C; S3 = 0x20 is the
                    // byte later written into four fields of each primary record.
                    c.S1 = pm.ReadU32(c.S1+0x00);
                    c.S3 = 0x00000020;
                    pm.WriteU32(c.S2+0x7C, c.S1);
                    c.S6 = 0;
                    // Three nested loops (8 outer, 3 middle, 8 inner) configure 192 record pairs
                    // by following the link words; S0 counts outer passes, S6 middle passes and S5
                    // inner passes.
                    while (true) {
                        Interrupts.Poll(c, m);
                        // From here S2 no longer holds the entity: it takes the values 0, 0x540
                        // and 0xA80 for the three middle passes and is reset at each outer pass.
                        // Nothing after the loops reads the entity, and S2 is restored from the
                        // frame at exit.
                        c.S2 = 0;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.S5 = 0;
                            // S4 keeps the current middle value, so all 8 pairs in this group
                            // receive it at offset 0x2E of their secondary record.
                            c.S4 = c.S2;
                            do {
                                Interrupts.Poll(c, m);
                                // UnkPolyFunc2_nz0 runs on each primary record first, and several
                                // of its fields are then overwritten below.
                                c.A0 = c.S1;
                                c.RA = 0x801CA2E0U;
                                UnkPolyFunc2_nz0(c,m);
                                // V1 is the secondary record linked from the primary's word at
                                // 0x00; it carries the per-pair position, velocity, angles and
                                // scale read by the update loop.
                                c.V1 = pm.ReadU32(c.S1+0x00);
                                c.V0 = 0x0000001A;
                                pm.WriteU16(c.S1+0x1A, (ushort)c.V0);
                                c.V0 = 0x00000194;
                                pm.WriteU16(c.S1+0x0E, (ushort)c.V0);
                                c.V0 = 0x00000010;
                                pm.WriteU8(c.S1+0x30, (byte)c.V0);
                                pm.WriteU8(c.S1+0x18, (byte)c.V0);
                                c.V0 = 0x00000050;
                                pm.WriteU8(c.S1+0x19, (byte)c.V0);
                                pm.WriteU8(c.S1+0x0D, (byte)c.V0);
                                c.V0 = 0x00000060;
                                pm.WriteU8(c.S1+0x31, (byte)c.V0);
                                pm.WriteU8(c.S1+0x25, (byte)c.V0);
                                c.V0 = 0X00001000U;
                                pm.WriteU8(c.S1+0x24, (byte) 0);
                                pm.WriteU8(c.S1+0x0C, (byte) 0);
                                pm.WriteU8(c.S1+0x28, (byte)c.S3);
                                pm.WriteU8(c.S1+0x1C, (byte)c.S3);
                                pm.WriteU8(c.S1+0x10, (byte)c.S3);
                                pm.WriteU8(c.S1+0x04, (byte)c.S3);
                                pm.WriteU8(c.S1+0x29, (byte) 0);
                                pm.WriteU8(c.S1+0x1D, (byte) 0);
                                pm.WriteU8(c.S1+0x11, (byte) 0);
                                pm.WriteU8(c.S1+0x05, (byte) 0);
                                pm.WriteU8(c.S1+0x2A, (byte) 0);
                                pm.WriteU8(c.S1+0x1E, (byte) 0);
                                pm.WriteU8(c.S1+0x12, (byte) 0);
                                pm.WriteU8(c.S1+0x06, (byte) 0);
                                // Both scale halfwords at 0x20 and 0x22 start at 0x1000, which is
                                // 1.0 in the 4.12 fixed point used by ScaleMatrix.
                                pm.WriteU16(c.V1+0x22, (ushort)c.V0);
                                pm.WriteU16(c.V1+0x20, (ushort)c.V0);
                                c.V1 = pm.ReadU32(c.S1+0x00);
                                // The angle at 0x1A is S5 << 9, so the eight pairs of a group get
                                // 0, 0x200, and so on up to 0xE00, spread evenly over a full
                                // 0x1000 turn.
                                c.V0 = (c.S5 << 9);
                                pm.WriteU16(c.V1+0x1A, (ushort)c.V0);
                                c.V0 = pm.ReadU32(c.S1+0x00);
                                pm.WriteU16(c.V0+0x2C, (ushort) 0);
                                c.V0 = pm.ReadU32(c.S1+0x00);
                                pm.WriteU16(c.V0+0x2E, (ushort)c.S4);
                                c.V1 = pm.ReadU32(c.S1+0x00);
                                // The word at 0x0C is a 16.16 velocity of -5.0 (0xFFFB0000). It is
                                // later added to the value formed by halfword 0x14 (integer part,
                                // set to 0x80) and halfword 0x16 (fraction).
                                c.V0 = 0XFFFB0000U;
                                pm.WriteU32(c.V1+0x0C, c.V0);
                                c.V0 = pm.ReadU32(c.S1+0x00);
                                pm.WriteU32(c.V0+0x10, 0);
                                c.V1 = pm.ReadU32(c.S1+0x00);
                                c.V0 = 0x00000080;
                                pm.WriteU16(c.V1+0x14, (ushort)c.V0);
                                c.V0 = pm.ReadU32(c.S1+0x00);
                                pm.WriteU16(c.V0+0x0A, (ushort) 0);
                                c.V0 = 0x000000C0;
                                pm.WriteU16(c.S1+0x26, (ushort)c.V0);
                                c.V0 = 0x00000073;
                                pm.WriteU16(c.S1+0x32, (ushort)c.V0);
                                // Step onto the secondary record, clear bit 1 of its halfword at
                                // 0x32, then follow its link to the next primary record, so each
                                // inner pass consumes two records.
                                c.S1 = pm.ReadU32(c.S1+0x00);
                                c.V0 = pm.ReadU16(c.S1+0x32);
                                c.S5 = (c.S5 + 1);
                                c.V0 = (c.V0 & 0xFFFD);
                                pm.WriteU16(c.S1+0x32, (ushort)c.V0);
                                c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
                                c.S1 = pm.ReadU32(c.S1+0x00);
                            } while (c.V0 != 0);
                            // After the third middle pass the break skips this add; the add after
                            // the loop has no lasting effect, because S2 is set back to 0 at the
                            // next outer pass or left unused after the last one.
                            c.S6 = (c.S6 + 1);
                            c.V0 = (uint)((int)c.S6 < 3 ? 1 : 0);
                            if (c.V0 == 0) break;
                            c.S2 = (c.S2 + 0x540);
                        }
                        c.S2 = (c.S2 + 0x540);
                        c.S0 = (c.S0 + 1);
                        c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
                        if (c.V0 == 0) break;
                        c.S6 = 0;
                    }
                    c.S6 = 0;
                    // Once all 192 pairs are set, one more indirect call goes through the word at
                    // 0x8003C7DC with A0 = 0x7D2; its result is not used.
                    c.V0 = 0x80040000U;
                    c.V0 = pm.ReadU32(c.V0-0x3824);
                    c.A0 = 0x000007D2U;
                    c.RA = 0x801CA41CU;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            else if (target == 0x801CA424U || target == 0x801CA470U || target == 0x801CA788U || target == 0x801CA810U) {
                // Handlers 0x801CA424 and 0x801CA470 share the chain update, with 0x801CA424
                // adding a timer in front, while 0x801CA788 and 0x801CA810 share the shrinking
                // code. All four end in the square resize unless the 0x801CA788 code sets done.
                bool done = false;
                if (target == 0x801CA424U || target == 0x801CA470U) {
                    if (target == 0x801CA424U) {
                        // Two-frame timer: when the signed halfword at 0x86 is zero, it is
                        // reloaded with 2 and the group counter at 0x88 grows by one; 0x86 is then
                        // decremented every frame. Starting from 0 and 0, the counter reads 1
                        // after frame one, 2 after frame three and 3 after frame five.
                        c.V0 = (uint)(int)(short) pm.ReadU16(c.S2+0x86);
                        if (c.V0 != 0) {
                            c.V1 = 0x00000002U;
                        }
                        else {
                            c.V1 = 0x00000002U;
                            c.V0 = pm.ReadU16(c.S2+0x88);
                            pm.WriteU16(c.S2+0x86, (ushort)c.V1);
                            c.V0 = (c.V0 + 1);
                            pm.WriteU16(c.S2+0x88, (ushort)c.V0);
                        }
                        c.V0 = pm.ReadU16(c.S2+0x86);
                        c.V1 = (uint)(int)(short) pm.ReadU16(c.S2+0x88);
                        c.V0 = (c.V0 - 1);
                        // When the counter reaches 8, it is pinned at 7 and the step advances, so
                        // at most 8 groups (counter + 1) are updated below.
                        c.V1 = (uint)((int)c.V1 < 8 ? 1 : 0);
                        if (c.V1 != 0) {
                            pm.WriteU16(c.S2+0x86, (ushort)c.V0);
                        }
                        else {
                            pm.WriteU16(c.S2+0x86, (ushort)c.V0);
                            c.V0 = pm.ReadU16(c.S2+0x2C);
                            c.V1 = 0x00000007U;
                            pm.WriteU16(c.S2+0x88, (ushort)c.V1);
                            c.V0 = (c.V0 + 1);
                            pm.WriteU16(c.S2+0x2C, (ushort)c.V0);
                        }
                    }
                    // Projection setup: screen distance 0x200 and a screen offset equal to the
                    // entity's signed halfwords at 0x02 and 0x06.
                    c.A0 = 0X00000200U;
                    c.RA = 0x801CA478U;
                    SoTN_main.SetGeomScreen(c, m);
                    c.A0 = (uint)(int)(short) pm.ReadU16(c.S2+0x02);
                    c.A1 = (uint)(int)(short) pm.ReadU16(c.S2+0x06);
                    c.S6 = 0;
                    // The word at SP+0xA0 counts groups whose motion finished this frame; reaching
                    // 8 advances the step.
                    pm.WriteU32(c.SP+0xA0, 0);
                    c.RA = 0x801CA48CU;
                    SoTN_main.SetGeomOffset(c, m);
                    // The group loop runs counter + 1 times; a counter of -1 or lower skips it
                    // entirely.
                    c.V0 = (uint)(int)(short) pm.ReadU16(c.S2+0x88);
                    c.S1 = pm.ReadU32(c.S2+0x7C);
                    c.V0 = (c.V0 + 1);
                    if((int)c.V0 <= 0){
                        c.T0 = c.SP+0x60;
                    }
                    else{
                        // SP+0x60 holds a three-word vector and SP+0x70 the matrix built for every
                        // pair; SP+0xA8 keeps the vector's address across calls.
                        c.T0 = c.SP+0x60;
                        c.S3 = c.SP+0x70;
                        pm.WriteU32(c.SP+0xA8, c.T0);
                        do {
                            Interrupts.Poll(c, m);
                            // Each group moves by its lead secondary record: halfwords 0x14 and
                            // 0x16 are joined into a 16.16 value, the velocity at 0x0C is added,
                            // and both halves are written back. With 0x14 = 0x80, 0x16 = 0 and
                            // velocity -0x50000, the sum is 0x7B0000, so 0x14 and S4 become 0x7B.
                            c.V1 = pm.ReadU32(c.S1+0x00);
                            c.V0 = (uint)(int)(short) pm.ReadU16(c.V1+0x14);
                            c.A0 = (uint)(int)(short) pm.ReadU16(c.V1+0x16);
                            c.A1 = pm.ReadU32(c.V1+0x0C);
                            c.V0 = (c.V0 << 16);
                            c.S4 = c.A0 + c.V0;
                            c.S4 = (c.S4 + c.A1);
                            pm.WriteU16(c.V1+0x16, (ushort)c.S4);
                            c.V0 = pm.ReadU32(c.S1+0x00);
                            c.V1 = (uint)((int)c.S4 >> 16);
                            pm.WriteU16(c.V0+0x14, (ushort)c.V1);
                            c.A1 = pm.ReadU32(c.S1+0x00);
                            c.A0 = pm.ReadU32(c.A1+0x0C);
                            // While the velocity is below -0x4000, it gains 0x3800 after being
                            // applied: -0x50000 becomes -0x4C800, and after 22 additions it stops
                            // at -0x3000.
                            c.V0 = (uint)((int)c.A0 < -16384 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.S4 = c.V1;
                            }
                            else {
                                c.S4 = c.V1;
                                c.V0 = c.A0 + 0x00003800U;
                                pm.WriteU32(c.A1+0x0C, c.V0);
                            }
                            c.V0 = pm.ReadU32(c.S1+0x00);
                            c.V0 = (uint)(int)(short) pm.ReadU16(c.V0+0x14);
                            // A position of 8 or more keeps the group active and draws its 24
                            // pairs; below 8, the group counts as finished and its records get the
                            // value 8 at offset 0x32 instead.
                            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V1 = 0x00000008U;
                                c.S5 = 0;
                                c.FP = c.SP+0x98;
                                c.S7 = c.SP+0x9C;
                                // For each of the 24 pairs, the angles at secondary offsets 0x2C,
                                // 0x2E and 0x1A form the vector at SP+0x58 passed to RotMatrix,
                                // and the matrix gets translation (0, 0, 0x200) before both are
                                // loaded.
                                do {
                                    Interrupts.Poll(c, m);
                                    c.V0 = pm.ReadU32(c.S1+0x00);
                                    c.V0 = pm.ReadU16(c.V0+0x2C);
                                    pm.WriteU16(c.SP+0x58, (ushort)c.V0);
                                    c.V0 = pm.ReadU32(c.S1+0x00);
                                    c.V0 = pm.ReadU16(c.V0+0x2E);
                                    pm.WriteU16(c.SP+0x5A, (ushort)c.V0);
                                    c.V0 = pm.ReadU32(c.S1+0x00);
                                    c.A0 = (c.SP+0x58);
                                    c.V0 = pm.ReadU16(c.V0+0x1A);
                                    c.A1 = c.S3;
                                    pm.WriteU16(c.SP+0x5C, (ushort)c.V0);
                                    c.RA = 0x801CA59CU;
                                    SoTN_main.RotMatrix(c, m);
                                    c.A0 = c.S3;
                                    c.A1 = pm.ReadU32(c.SP+0xA8);
                                    c.V0 = 0x00000200;
                                    pm.WriteU32(c.SP+0x60, 0);
                                    pm.WriteU32(c.SP+0x64, 0);
                                    pm.WriteU32(c.SP+0x68, c.V0);
                                    c.RA = 0x801CA5B8U;
                                    SoTN_main.TransMatrix(c, m);
                                    c.A0 = c.S3;
                                    c.RA = 0x801CA5C0U;
                                    SoTN_main.SetRotMatrix(c, m);
                                    c.A0 = c.S3;
                                    c.RA = 0x801CA5C8U;
                                    SoTN_main.SetTransMatrix(c, m);
                                    c.A0 = c.SP+0x90;
                                    c.A1 = c.SP+0x50;
                                    c.A2 = c.FP;
                                    c.A3 = c.S7;
                                    // RotTransPers projects the point (S4, 0, 0) through that
                                    // matrix; the screen x and y land at SP+0x50 and SP+0x52, and
                                    // the returned value is kept in S0.
                                    pm.WriteU16(c.SP+0x90, (ushort)c.S4);
                                    pm.WriteU16(c.SP+0x92, (ushort) 0);
                                    pm.WriteU16(c.SP+0x94, (ushort) 0);
                                    c.RA = 0x801CA608U;
                                    SoTN_main.RotTransPers(c, m);
                                    // The matrix is rebuilt from the fixed angle vector at
                                    // 0x8018287C, so the quad drawn at the projected point uses
                                    // that rotation rather than the pair's own angles.
                                    c.A0 = 0x80180000U;
                                    c.A0 += 0x287C;
                                    c.A1 = c.S3;
                                    c.S0 = c.V0;
                                    c.RA = 0x801CA61CU;
                                    SoTN_main.RotMatrix(c, m);
                                    c.A0 = c.S3;
                                    // S0 << 16 followed by an arithmetic >> 14 sign-extends the
                                    // low 16 bits and multiplies them by 4, so a return of 0x30
                                    // gives a z translation of 0xC0.
                                    c.S0 = (c.S0 << 16);
                                    c.V0 = (uint)(int)(short) pm.ReadU16(c.SP+0x50);
                                    c.V1 = (uint)(int)(short) pm.ReadU16(c.S2+0x02);
                                    c.A1 = pm.ReadU32(c.SP+0xA8);
                                    // The x and y translation are the projected screen point minus
                                    // the entity's halfwords at 0x02 and 0x06, making them
                                    // relative to the screen offset set earlier.
                                    c.V0 = (c.V0 - c.V1);
                                    pm.WriteU32(c.SP+0x60, c.V0);
                                    c.V0 = (uint)(int)(short) pm.ReadU16(c.SP+0x52);
                                    c.V1 = (uint)(int)(short) pm.ReadU16(c.S2+0x06);
                                    c.S0 = (uint)((int)c.S0 >> 14);
                                    pm.WriteU32(c.SP+0x68, c.S0);
                                    c.V0 = (c.V0 - c.V1);
                                    pm.WriteU32(c.SP+0x64, c.V0);
                                    c.RA = 0x801CA654U;
                                    SoTN_main.TransMatrix(c, m);
                                    c.V0 = pm.ReadU32(c.S1+0x00);
                                    // ScaleMatrix uses the secondary record's signed halfwords at
                                    // 0x20 and 0x22 for x and y, and 0x1000 (1.0) for z.
                                    c.V0 = (uint)(int)(short) pm.ReadU16(c.V0+0x20);
                                    c.A0 = c.S3;
                                    pm.WriteU32(c.SP+0x60, c.V0);
                                    c.V0 = pm.ReadU32(c.S1+0x00);
                                    c.A1 = pm.ReadU32(c.SP+0xA8);
                                    c.V1 = (uint)(int)(short) pm.ReadU16(c.V0+0x22);
                                    c.V0 = 0x00001000;
                                    pm.WriteU32(c.SP+0x68, c.V0);
                                    pm.WriteU32(c.SP+0x64, c.V1);
                                    c.RA = 0x801CA684U;
                                    SoTN_main.ScaleMatrix(c, m);
                                    c.A0 = c.S3;
                                    c.RA = 0x801CA68CU;
                                    SoTN_main.SetRotMatrix(c, m);
                                    c.A0 = c.S3;
                                    c.RA = 0x801CA694U;
                                    SoTN_main.SetTransMatrix(c, m);
                                    // RotTransPers4 projects the four vertices at 0x80182830,
                                    // 0x80182838, 0x80182840 and 0x80182848 into the primary
                                    // record's slots at 0x08, 0x14, 0x20 and 0x2C. Arguments five
                                    // to ten go in the stack words SP+0x10 to SP+0x24, and the
                                    // last two are the outputs at SP+0x98 and SP+0x9C.
                                    c.A0 = 0x80180000U;
                                    c.A0 += 0x2830;
                                    c.A1 = 0x80180000U;
                                    c.A1 += 0x2838;
                                    c.A2 = 0x80180000U;
                                    c.A2 += 0x2840;
                                    c.A3 = 0x80180000U;
                                    c.A3 += 0x2848;
                                    c.V0 = (c.S1 + 0x08);
                                    pm.WriteU32(c.SP+0x10, c.V0);
                                    c.V0 = (c.S1 + 0x14);
                                    pm.WriteU32(c.SP+0x14, c.V0);
                                    c.V0 = (c.S1 + 0x20);
                                    pm.WriteU32(c.SP+0x18, c.V0);
                                    c.V0 = (c.S1 + 0x2C);
                                    pm.WriteU32(c.SP+0x1C, c.V0);
                                    pm.WriteU32(c.SP+0x20, c.FP);
                                    pm.WriteU32(c.SP+0x24, c.S7);
                                    c.RA = 0x801CA6E0U;
                                    SoTN_main.RotTransPers4(c, m);
                                    // Per-frame change of the pair: both scale halfwords become
                                    // the 0x22 value minus 0x10 (0x1000 to 0xFF0 to 0xFE0), while
                                    // angle 0x1A gains 8, 0x2C gains 0x10 and 0x2E gains 0x20.
                                    c.V1 = pm.ReadU32(c.S1+0x00);
                                    c.V0 = pm.ReadU16(c.V1+0x22);
                                    c.V0 = (c.V0 - 0x00000010);
                                    pm.WriteU16(c.V1+0x22, (ushort)c.V0);
                                    pm.WriteU16(c.V1+0x20, (ushort)c.V0);
                                    c.V1 = pm.ReadU32(c.S1+0x00);
                                    c.V0 = pm.ReadU16(c.V1+0x1A);
                                    c.V0 = (c.V0 + 0x00000008);
                                    pm.WriteU16(c.V1+0x1A, (ushort)c.V0);
                                    c.V1 = pm.ReadU32(c.S1+0x00);
                                    c.V0 = pm.ReadU16(c.V1+0x2C);
                                    c.V0 = (c.V0 + 0x00000010);
                                    pm.WriteU16(c.V1+0x2C, (ushort)c.V0);
                                    c.V1 = pm.ReadU32(c.S1+0x00);
                                    c.V0 = pm.ReadU16(c.V1+0x2E);
                                    c.S5 = (c.S5 + 1);
                                    c.V0 = (c.V0 + 0x00000020);
                                    pm.WriteU16(c.V1+0x2E, (ushort)c.V0);
                                    // Two link hops move past this pair's secondary record to the
                                    // next primary record.
                                    c.S1 = pm.ReadU32(c.S1+0x00);
                                    c.V0 = (uint)((int)c.S5 < 0x00000018 ? 1 : 0);
                                    c.S1 = pm.ReadU32(c.S1+0x00);
                                } while (c.V0 != 0);
                            }
                            else {
                                // A finished group raises the finished count and adds 4 to the
                                // size at 0x84, then writes 8 to offset 0x32 of the next 48
                                // records. These records are stepped by 0x34 bytes in memory
                                // rather than through the link words, so the group's records are
                                // taken as contiguous; afterwards S1 sits 48 records (0x9C0 bytes)
                                // further on.
                                c.V1 = 0x00000008U;
                                c.T0 = pm.ReadU32(c.SP+0xA0);
                                c.T0 = (c.T0 + 1);
                                pm.WriteU32(c.SP+0xA0, c.T0);
                                c.V0 = pm.ReadU16(c.S2+0x84);
                                c.S0 = 0x0000002F;
                                c.V0 = (c.V0 + 4);
                                pm.WriteU16(c.S2+0x84, (ushort)c.V0);
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    pm.WriteU16(c.S1+0x32, (ushort)c.V1);
                                    c.S0 = (c.S0 - 1);
                                    if ((int)c.S0 < 0) break;
                                    c.S1 = (c.S1 + 0x34);
                                }
                                c.S1 = (c.S1 + 0x34);
                            }
                            // The bound is counter + 1, re-read from 0x88 on every pass, so S6
                            // visits groups 0 through the counter.
                            c.V0 = (uint)(int)(short) pm.ReadU16(c.S2+0x88);
                            c.S6 = (c.S6 + 1);
                            c.V0 = (c.V0 + 1);
                            c.V0 = (uint)((int)c.S6 < (int)c.V0 ? 1 : 0);
                        } while (c.V0 != 0);
                    }
                    // When all 8 groups finished in this frame, the step advances.
                    c.T0 = pm.ReadU32(c.SP+0xA0);
                    c.V0 = 0x00000008U;
                    if (c.T0 == c.V0) {
                        c.V0 = pm.ReadU16(c.S2+0x2C);
                        c.V0 = (c.V0 + 1);
                        pm.WriteU16(c.S2+0x2C, (ushort)c.V0);
                    }
                    // Prepare the resize tail: the size at 0x84 goes to SP+0x98, S1 to the first
                    // record saved at 0x80, S4 to the halfword at 0x02, and V0 flags whether the
                    // size is 0x100 or less.
                    c.V0 = (uint)(int)(short) pm.ReadU16(c.S2+0x84);
                    c.S1 = pm.ReadU32(c.S2+0x80);
                    c.S4 = (uint)(int)(short) pm.ReadU16(c.S2+0x02);
                    pm.WriteU32(c.SP+0x98, c.V0);
                    c.V0 = (uint)((int)c.V0 < 0x00000101 ? 1 : 0);
                }
                else {
                    // MoveEntity_nz0 runs first; then the velocity word at 0x0C gains 0x2000 for
                    // the following frames.
                    if (target == 0x801CA788U) {
                        c.RA = 0x801CA798U;
                        MoveEntity_nz0(c,m);
                        c.A2 = c.SP+0x28;
                        c.A3 = 0x00000000U;
                        // Indirect call through the word at 0x8003C7BC, with A0 = the signed
                        // halfword at 0x02, A1 = the halfword at 0x06 plus 4 (sign-extended), A2 =
                        // SP+0x28 as an output block and A3 = 0.
                        c.A0 = (uint)(int)(short) pm.ReadU16(c.S2+0x02);
                        c.V0 = pm.ReadU32(c.S2+0x0C);
                        c.A1 = pm.ReadU16(c.S2+0x06);
                        c.V0 = (c.V0 + 0x00002000);
                        c.A1 = (c.A1 + 0x00000004);
                        c.A1 = (c.A1 << 16);
                        pm.WriteU32(c.S2+0x0C, c.V0);
                        c.V0 = 0x80040000U;
                        c.V0 = pm.ReadU32(c.V0-0x3844);
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801CA7D0U;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = pm.ReadU32(c.SP+0x28);
                        // If bit 0 of the output word at SP+0x28 is set: the velocity is cleared,
                        // the halfword at SP+0x40 from the same block is added to the 0x06
                        // halfword, and 0x84 drops by one. When the low 16 bits of 0x84 reach
                        // zero, the step becomes 5 and the resize is skipped.
                        c.V0 = (c.V0 & 0x00000001);
                        if (c.V0 != 0) {
                            c.V0 = pm.ReadU16(c.S2+0x06);
                            pm.WriteU32(c.S2+0x0C, 0);
                            c.A0 = pm.ReadU16(c.SP+0x40);
                            c.V1 = pm.ReadU16(c.S2+0x84);
                            c.V0 = (c.V0 + c.A0);
                            c.V1 = (c.V1 - 1);
                            pm.WriteU16(c.S2+0x84, (ushort)c.V1);
                            c.V1 = (c.V1 << 16);
                            if (c.V1 != 0) {
                                pm.WriteU16(c.S2+0x06, (ushort)c.V0);
                            }
                            else {
                                pm.WriteU16(c.S2+0x06, (ushort)c.V0);
                                c.V0 = 0x00000005;
                                pm.WriteU16(c.S2+0x2C, (ushort)c.V0);
                                done = true;
                            }
                        }
                    }
                    if (!done) {
                        // The size at 0x84 shrinks by 0x20 each frame; once it is 0 or negative,
                        // it is reset to 0x10 and the step becomes 5. From 0x50 the sequence is
                        // 0x30, 0x10, -0x10, then the reset.
                        c.V0 = (uint)(int)(short) pm.ReadU16(c.S2+0x84);
                        if ((int)c.V0 <= 0) {
                            c.V1 = c.V0;
                            c.V0 = 0x00000010;
                            pm.WriteU16(c.S2+0x84, (ushort)c.V0);
                            c.V0 = 0x00000005;
                            pm.WriteU16(c.S2+0x2C, (ushort)c.V0);
                        }
                        else {
                            c.V1 = c.V0;
                            c.V0 = (c.V1 - 0x00000020);
                            pm.WriteU16(c.S2+0x84, (ushort)c.V0);
                        }
                        c.V0 = (uint)(int)(short) pm.ReadU16(c.S2+0x84);
                        c.S1 = pm.ReadU32(c.S2+0x80);
                        c.S4 = (uint)(int)(short) pm.ReadU16(c.S2+0x02);
                        pm.WriteU32(c.SP+0x98, c.V0);
                        // These handlers clamp a size of 0xE1 or more to 0xE0, while the first
                        // pair clamps only sizes above 0x100.
                        c.V0 = (uint)((int)c.V0 < 0x000000E1 ? 1 : 0);
                    }
                }
                if (!done) {
                    // Shared tail: the halfword at SP+0x98 is the half size of a square centred on
                    // the entity's halfwords at 0x02 and 0x06. With the centre at (0x80, 0x60) and
                    // half size 0x10, slots 0x08 and 0x20 get 0x70, 0x14 and 0x2C get 0x90, 0x0A
                    // and 0x16 get 0x50, and 0x22 and 0x2E get 0x70.
                    if (c.V0 != 0) {
                        c.V0 = 0x000000E0;
                    }
                    else {
                        c.V0 = 0x000000E0;
                        pm.WriteU32(c.SP+0x98, c.V0);
                    }
                    c.V0 = pm.ReadU16(c.SP+0x98);
                    c.V1 = (c.S4 - c.V0);
                    c.A0 = (c.V0 + c.S4);
                    pm.WriteU16(c.S1+0x20, (ushort)c.V1);
                    pm.WriteU16(c.S1+0x08, (ushort)c.V1);
                    pm.WriteU16(c.S1+0x2C, (ushort)c.A0);
                    pm.WriteU16(c.S1+0x14, (ushort)c.A0);
                    c.S4 = (uint)(int)(short) pm.ReadU16(c.S2+0x06);
                    c.V1 = (c.S4 - c.V0);
                    c.V0 = (c.V0 + c.S4);
                    pm.WriteU16(c.S1+0x16, (ushort)c.V1);
                    pm.WriteU16(c.S1+0x0A, (ushort)c.V1);
                    pm.WriteU16(c.S1+0x2E, (ushort)c.V0);
                    pm.WriteU16(c.S1+0x22, (ushort)c.V0);
                }
            }
            else if (target == 0x801CA8A0U || target == 0x801CA8D0U) {
                // Handler 0x801CA8A0 passes the index saved at 0x64 to the function whose address
                // is stored at 0x8003C7B4. It then lowers the 0x06 halfword by 4, advances the
                // step and continues into the 0x801CA8D0 code.
                if (target == 0x801CA8A0U) {
                    c.A0 = pm.ReadU32(c.S2+0x64);
                    c.V0 = 0x80040000U;
                    c.V0 = pm.ReadU32(c.V0-0x384C);
                    c.RA = 0x801CA8B8U;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = pm.ReadU16(c.S2+0x2C);
                    c.V0 = pm.ReadU16(c.S2+0x06);
                    c.V1 = (c.V1 + 1);
                    c.V0 = (c.V0 - 4);
                    pm.WriteU16(c.S2+0x06, (ushort)c.V0);
                    pm.WriteU16(c.S2+0x2C, (ushort)c.V1);
                }
                bool finished = false;
                // While the halfword at 0x30 is 0x10 or less, it indexes a halfword table: entry i
                // sits at 0x80182850 + 2i, so index 5 reads 0x8018285A.
                c.V1 = pm.ReadU16(c.S2+0x30);
                c.V0 = (c.V1 < 0x00000011 ? 1U: 0);
                if (c.V0 != 0) {
                    c.V0 = (c.V1 << 1);
                    c.At = 0x80180000U;
                    c.At += c.V0;
                    c.V0 = pm.ReadU16(c.At+0x2850);
                    // Only the low 12 bits of the entry are kept. Values of 0x80 or more lose 0x80
                    // and select 0x0A at 0x26 and address 0x801BED20 at 0x28; smaller values
                    // select 3 and 0x801BE30C and also clear the halfwords at 0x50 and 0x52.
                    c.V1 = (c.V0 & 0x00000FFF);
                    pm.WriteU16(c.S2+0x30, (ushort)c.V0);
                    c.V0 = (uint)((int)c.V1 < 0x00000080 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = 0x00000003;
                        c.V1 = (c.V1 - 0x00000080);
                        c.V0 = 0x0000000A;
                        pm.WriteU16(c.S2+0x26, (ushort)c.V0);
                        c.V0 = 0x801C0000;
                        c.V0 = c.V0 - 0x12E0;
                        pm.WriteU32(c.S2+0x28, c.V0);
                    }
                    else {
                        c.V0 = 0x00000003;
                        pm.WriteU16(c.S2+0x26, (ushort)c.V0);
                        c.V0 = 0x801C0000;
                        c.V0 = c.V0 - 0x1CF4;
                        pm.WriteU32(c.S2+0x28, c.V0);
                        pm.WriteU16(c.S2+0x52, (ushort)0);
                        pm.WriteU16(c.S2+0x50, (ushort)0);
                    }
                    // The reduced value replaces the full entry stored at 0x30 a few lines
                    // earlier.
                    pm.WriteU16(c.S2+0x30, (ushort)c.V1);
                    c.V1 = pm.ReadU16(c.S2+0x30);
                    c.V0 = 0x00000010;
                }
                else {
                    c.V0 = (c.V1 << 1);
                    c.V0 = 0x80040000U;
                    // For indices above 0x10, the word at 0x8003C9A0 decides the outcome. Zero
                    // writes 0x0B at 0x26, 0x801BF5B8 at 0x28 and 0x10 at byte 0x6D, sets the step
                    // to 0, and loads 0x30 from the table at the old index, skipping the tail.
                    // Nonzero loads index 0x17 with 3 and 0x801BE30C.
                    c.V0 = pm.ReadU32(c.V0-0x3660);
                    if (c.V0 == 0) {
                        c.V1 = 0x00000017;
                        c.V0 = 0x0000000B;
                        pm.WriteU16(c.S2+0x26, (ushort)c.V0);
                        c.V0 = 0x801C0000;
                        c.V0 = c.V0 - 0xA48;
                        pm.WriteU32(c.S2+0x28, c.V0);
                        c.V0 = pm.ReadU16(c.S2+0x30);
                        c.V1 = 0x00000010;
                        pm.WriteU16(c.S2+0x52, (ushort)0);
                        pm.WriteU16(c.S2+0x50, (ushort)0);
                        pm.WriteU8(c.S2+0x6D, (byte)c.V1);
                        c.V0 = (c.V0 << 1);
                        c.At = 0x80180000U;
                        c.At += c.V0;
                        c.V0 = pm.ReadU16(c.At+0x2850);
                        pm.WriteU16(c.S2+0x2C, (ushort)0);
                        pm.WriteU16(c.S2+0x30, (ushort)c.V0);
                        finished = true;
                    }
                    else {
                        c.V1 = 0x00000017;
                        pm.WriteU16(c.S2+0x30, (ushort)c.V1);
                        pm.WriteU16(c.S2+0x30, (ushort)c.V1);
                        c.V1 = pm.ReadU16(c.S2+0x30);
                        c.V0 = 0x00000003;
                        pm.WriteU16(c.S2+0x26, (ushort)c.V0);
                        c.V0 = 0x801C0000;
                        c.V0 = c.V0 - 0x1CF4;
                        pm.WriteU32(c.S2+0x28, c.V0);
                        c.V0 = 0x00000010;
                        pm.WriteU16(c.S2+0x52, (ushort)0);
                        pm.WriteU16(c.S2+0x50, (ushort)0);
                    }
                }
                // Shared tail: byte 0x6D gets 0x10, the step returns to 0, and 0x30 keeps its
                // value with bit 0x8000 set, so 0x17 becomes 0x8017.
                if (!finished) {
                    pm.WriteU8(c.S2+0x6D, (byte)c.V0);
                    pm.WriteU16(c.S2+0x2C, (ushort) 0);
                    c.V1 = (c.V1 | 0X00008000U);
                    pm.WriteU16(c.S2+0x30, (ushort)c.V1);
                }
            }
            else {
                // Any other table target is entered through Dispatcher.Call with its address still
                // in V0, and the method returns at once; the register restore below does not run
                // on this path.
                Dispatcher.Call(c, m, c.V0);
                return;
            }
        }
        // Restore every register saved in the prologue and release the 0xE8-byte frame; S2 gets
        // back the caller's value even though the record loops overwrote it.
        c.RA = pm.ReadU32(c.SP+0xE4);
        c.FP = pm.ReadU32(c.SP+0xE0);
        c.S7 = pm.ReadU32(c.SP+0xDC);
        c.S6 = pm.ReadU32(c.SP+0xD8);
        c.S5 = pm.ReadU32(c.SP+0xD4);
        c.S4 = pm.ReadU32(c.SP+0xD0);
        c.S3 = pm.ReadU32(c.SP+0xCC);
        c.S2 = pm.ReadU32(c.SP+0xC8);
        c.S1 = pm.ReadU32(c.SP+0xC4);
        c.S0 = pm.ReadU32(c.SP+0xC0);
        c.SP = (c.SP + 0xE8);
    }
}
