/*
 * Advances one object, whose block address arrives in A0 and stays in S4, through a state machine
 * keyed by the halfword at +0x2C, with a substate at +0x2E. Steps 0 to 8 jump through a table of
 * code addresses. Step 0 fills the ten 0xBC-byte blocks that follow the object in memory with
 * children: six made with 0x45 and four with 0x46. Later steps move the object, start random child
 * actions, or destroy all eleven blocks. Unless flag 0x100 of the word at +0x34 is set, a shared
 * tail at L801D4B90 then lays the children out along the direction toward the point at
 * 0x80072E8A/0x80072E8E.
 */
namespace Recompiled {
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_te1 {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D4340_te1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory) m;
            ref uint rsp = ref c.SP;
            // Opens a 0x40-byte frame: the return address, FP and S0-S7 go at +0x18..+0x3C, and
            // the word at +0x10 is later a local holding an angle for the shared tail.
            rsp = rsp - 0x40;
            // S4 is saved before it is overwritten with A0, because S4 is the object base for
            // every field access that follows and must come back unchanged at L801D4DD8.
            memory.WriteU32(rsp + 0x28, c.S4);
            c.S4 = c.A0;
            memory.WriteU32(rsp + 0x3C, c.RA);
            memory.WriteU32(rsp + 0x38, c.FP);
            memory.WriteU32(rsp + 0x34, c.S7);
            memory.WriteU32(rsp + 0x30, c.S6);
            memory.WriteU32(rsp + 0x2C, c.S5);
            memory.WriteU32(rsp + 0x24, c.S3);
            memory.WriteU32(rsp + 0x20, c.S2);
            memory.WriteU32(rsp + 0x1C, c.S1);
            memory.WriteU32(rsp + 0x18, c.S0);
            // When flag 0x100 is set and the step is below 8, the routine at 0x801C4578 is called
            // with A0 = 8 before dispatch; for example step 3 with the flag set makes the call,
            // step 8 does not.
            c.V0 = memory.ReadU32(c.S4 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.V0 = memory.ReadU16(c.S4 + 0x2C);
                c.V0 = c.V0 < 8 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = 0x8;
                    c.RA = 0x801D43A0;
                    Dispatcher.Call(c, m, 0x801C4578);
                }
            }
            // The step is read again here rather than reused from above, so the dispatch below
            // sees the value as it stands after that call.
            c.V1 = memory.ReadU16(c.S4 + 0x2C);
            // Unsigned test: steps 0 to 8 use the jump table; 9 and above go straight to the
            // shared tail at L801D4B90 with no step-specific work.
            c.V0 = c.V1 < 9 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Table entry address is 0x801C0000 - 0x1314 + 4 * step, so step 0 reads
                // 0x801BECEC and step 2 reads 0x801BECF4; nine word entries, one per step.
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At - 0x1314);
                // Each table value is matched to a label in this method; a value with no label is
                // called through the dispatcher and the method returns at once after that call.
                switch (c.V0) {
                    case 0x801D43CC:
                        goto L801D43CC;
                    case 0x801D4528:
                        goto L801D4528;
                    case 0x801D454C:
                        goto L801D454C;
                    case 0x801D4568:
                        goto L801D4568;
                    case 0x801D48F4:
                        goto L801D48F4;
                    case 0x801D4A34:
                        goto L801D4A34;
                    case 0x801D4B90:
                        goto L801D4B90;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
// Step 0 initialisation: TE1_InitializeEntity with A0 = 0x80180B84, then fixed values into +0x56,
// +0x18, +0x10 and +0x12.
L801D43CC: 
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xB84;
                c.RA = 0x801D43DC;
                TE1_InitializeEntity(c, m);
                c.A0 = 1;
                c.V0 = 1;
                memory.WriteU16(c.S4 + 0x56, (ushort)(c.V0 >> 0));
                c.V0 = 0x30;
                memory.WriteU8(c.S4 + 0x18, (byte)(c.V0 >> 0));
                c.V0 = 4;
                memory.WriteU16(c.S4 + 0x10, (ushort)(0 >> 0));
                memory.WriteU16(c.S4 + 0x12, (ushort)(c.V0 >> 0));
                // Calls the routine whose address is stored at 0x8003C6B4, with A0 = 1 (set above)
                // and A1 = 1; its result is used as a 16-bit index.
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x394C);
                c.A1 = 1;
                c.RA = 0x801D4410;
                Dispatcher.Call(c, m, c.V0);
                // Shift left 16 then arithmetic right 16 sign-extends the low halfword, so a
                // result of 0x0000FFFF becomes -1 and takes the failure branch.
                c.V0 = c.V0 << 16;
                c.A1 = c.V0;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.V0 = 0xFFFFFFFF;
                // An index of -1 destroys this object and leaves through L801D4DD8 without
                // creating any children.
                if (c.A1 != c.V0) {
                    c.V0 = c.A1 << 1;
                } else {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S4;
                    c.RA = 0x801D442C;
                    TE1_DestroyEntity(c, m);
                    goto L801D4DD8;
                }
                // Computes index * 0x34 as ((2i + i) * 4 + i) * 4; for index 3 that is 0x9C,
                // giving a record at 0x80086A9C + 0x9C = 0x80086B38.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6A9C;
                c.A0 = c.V0 + c.V1;
                // S1 walks the child blocks from the first one at S4 + 0xBC; S2 points at +0x30
                // inside that same first child.
                c.S1 = c.S4 + 0xBC;
                c.S0 = 0;
                c.S2 = c.S4 + 0xEC;
                c.V0 = memory.ReadU32(c.S4 + 0x34);
                c.V1 = 0x800000;
                // The index goes to +0x64 and the record address to +0x7C; later steps read the
                // record back through +0x7C to store and compare a target point.
                memory.WriteU32(c.S4 + 0x64, c.A1);
                memory.WriteU32(c.S4 + 0x7C, c.A0);
                // Sets flag 0x800000 in +0x34 while keeping all other flag bits.
                c.V0 = c.V0 | c.V1;
                memory.WriteU32(c.S4 + 0x34, c.V0);
                c.V0 = 2;
                // Fills fixed fields of the 0x34-byte record: bytes +0xC and +0xD get 2, bytes
                // +0x4 to +0x6 get 0xC0, halfword +0x26 gets 0xC0 and +0x32 gets 0xA.
                memory.WriteU8(c.A0 + 0xD, (byte)(c.V0 >> 0));
                memory.WriteU8(c.A0 + 0xC, (byte)(c.V0 >> 0));
                c.V0 = 0xC0;
                memory.WriteU8(c.A0 + 0x6, (byte)(c.V0 >> 0));
                memory.WriteU8(c.A0 + 0x5, (byte)(c.V0 >> 0));
                memory.WriteU8(c.A0 + 0x4, (byte)(c.V0 >> 0));
                c.V0 = 0xC0;
                memory.WriteU16(c.A0 + 0x26, (ushort)(c.V0 >> 0));
                c.V0 = 0xA;
                memory.WriteU16(c.A0 + 0x32, (ushort)(c.V0 >> 0));
                // Creates six children with A0 = 0x45 in consecutive blocks starting at S4 + 0xBC;
                // each iteration polls interrupts, as every loop here does.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = 0x45;
                    c.A1 = c.S1;
                    c.RA = 0x801D44AC;
                    TE1_CreateEntityFromCurrentEntity(c, m);
                    // This first write of the bare index is overwritten a few steps later by the
                    // combined value.
                    memory.WriteU16(c.S2 + 0x0, (ushort)(c.S0 >> 0));
                    c.At = 0x80180000;
                    c.At = c.At + c.S0;
                    // The child's +0x30 becomes its index in the low byte and the byte at
                    // 0x801829A4 + index in the high byte, e.g. index 2 with table byte b gives (b
                    // << 8) | 2.
                    c.V0 = memory.ReadU8(c.At + 0x29A4);
                    c.S1 = c.S1 + 0xBC;
                    c.V0 = c.V0 << 8;
                    c.V0 = c.S0 | c.V0;
                    c.S0 = c.S0 + 1;
                    memory.WriteU16(c.S2 + 0x0, (ushort)(c.V0 >> 0));
                    // Signed count 0..5 gives six iterations; S1 is advanced inside the loop on
                    // every pass, so after the loop it already points at the seventh child block.
                    c.V0 = (int)c.S0 < 6 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 0xBC;
                }
                c.S2 = c.S2 + 0xBC;
                c.S0 = 0;
                // Creates four more children with A0 = 0x46 in the seventh to tenth blocks,
                // storing 0 to 3 in each one's +0x30; with the six above that makes the ten blocks
                // the later loops walk.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = 0x46;
                    c.A1 = c.S1;
                    c.RA = 0x801D44EC;
                    TE1_CreateEntityFromCurrentEntity(c, m);
                    memory.WriteU16(c.S1 + 0x30, (ushort)(c.S0 >> 0));
                    c.S0 = c.S0 + 1;
                    c.V0 = (int)c.S0 < 4 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 0xBC;
                }
                c.S1 = c.S1 + 0xBC;
                // Calls 0x801C4578 with A0 = 2, then presets timers +0x82 and +0x96 to 0x40 and
                // bytes +0x86 = 6 and +0x87 = 4, which the random-action code and the shared tail
                // read.
                c.A0 = 0x2;
                c.RA = 0x801D4508;
                Dispatcher.Call(c, m, 0x801C4578);
                c.V0 = 0x40;
                memory.WriteU16(c.S4 + 0x82, (ushort)(c.V0 >> 0));
                memory.WriteU16(c.S4 + 0x96, (ushort)(c.V0 >> 0));
                c.V0 = 0x6;
                memory.WriteU8(c.S4 + 0x86, (byte)(c.V0 >> 0));
                c.V0 = 0x4;
                memory.WriteU8(c.S4 + 0x87, (byte)(c.V0 >> 0));
                goto L801D4B90;
// Calls 0x801C39E4 and compares its result as signed: below 0x60 (say 0x50) calls 0x801C4578 with
// 3; 0x60 or more does nothing more this call.
L801D4528: 
                c.RA = 0x801D4530;
                Dispatcher.Call(c, m, 0x801C39E4);
                c.V0 = (int)c.V0 < 0x60 ? 1u : 0u;
                if (c.V0 == 0) {
                    goto L801D4B90;
                }
                c.A0 = 3;
                c.RA = 0x801D4544;
                Dispatcher.Call(c, m, 0x801C4578);
                goto L801D4B90;
// Calls 0x801C4578 with 6, then keeps bit 0 of TE1_GetSideToPlayer's result at +0x84; that byte
// flips signs and comparisons in the later steps.
L801D454C: 
                c.A0 = 6;
                c.RA = 0x801D4554;
                Dispatcher.Call(c, m, 0x801C4578);
                c.RA = 0x801D455C;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                memory.WriteU8(c.S4 + 0x84, (byte)(c.V0 >> 0));
                goto L801D4B90;
// Substate 0 at +0x2E picks a new target point around the reference point and aims at it; substate
// 1 then runs until near that target or until the +0x80 counter runs out.
L801D4568: 
                c.V0 = memory.ReadU16(c.S4 + 0x2E);
                if (c.V0 == 0) {
                    c.RA = 0x801D4580;
                    Random_te1(c, m);
                    c.V1 = memory.ReadU8(c.S4 + 0x84);
                    // The angle is 2 * random plus 0x500 when +0x84 is 0, or plus 0x100 when it is
                    // set, so the two sides use different base angles.
                    if (c.V1 == 0) {
                        c.FP = c.V0 << 1;
                    } else {
                        c.FP = c.V0 << 1;
                        c.FP = c.FP + 0x100;
                        goto L801D459C;
                    }
                    c.FP = c.FP + 0x500;
L801D459C: 
                    c.A0 = c.FP;
                    c.RA = 0x801D45A4;
                    SoTN_main.rcos(c, m);
                    // 3v << 5 is 0x60 * v, and >> 12 drops the 12 fractional bits of rcos; with
                    // rcos = 4096 the X offset is 0x60.
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 5;
                    c.S3 = c.V1;
                    c.S3 = (uint)((int)c.S3 >> 12);
                    c.A0 = c.FP;
                    c.RA = 0x801D45BC;
                    SoTN_main.rsin(c, m);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 5;
                    // The sine term is negated (two's complement) before scaling, so the Y offset
                    // is -(0x60 * rsin) >> 12.
                    c.V1 = ~c.V1;
                    c.V1 = c.V1 + 1;
                    c.S5 = c.V1;
                    c.S5 = (uint)((int)c.S5 >> 12);
                    c.V0 = 0x80070000;
                    // Halfwords at 0x80072E8A and 0x80072E8E are +0x2 and +0x6 of the block at
                    // 0x80072E88, the same offsets this object's own X and Y are read from.
                    c.V0 = memory.ReadU16(c.V0 + 0x2E8A);
                    c.A0 = memory.ReadU32(c.S4 + 0x7C);
                    c.V0 = c.V0 + c.S3;
                    // The target X and Y are written into the record at +0x8 and +0xA, and S3/S5
                    // keep them as sign-extended 16-bit values for the angle below.
                    memory.WriteU16(c.A0 + 0x8, (ushort)(c.V0 >> 0));
                    c.V0 = c.V0 << 16;
                    c.V1 = 0x80070000;
                    c.V1 = memory.ReadU16(c.V1 + 0x2E8E);
                    c.S3 = c.V0;
                    c.S3 = (uint)((int)c.S3 >> 16);
                    c.V1 = c.V1 + c.S5;
                    c.V0 = c.V1 << 16;
                    c.S5 = c.V0;
                    c.S5 = (uint)((int)c.S5 >> 16);
                    memory.WriteU16(c.A0 + 0xA, (ushort)(c.V1 >> 0));
                    c.A0 = (uint)(short)memory.ReadU16(c.S4 + 0x6);
                    c.A1 = (uint)(short)memory.ReadU16(c.S4 + 0x2);
                    // ratan2 takes dy in A0 and dx in A1, both measured from this object's
                    // halfwords +0x6 and +0x2 to the target.
                    c.A0 = c.S5 - c.A0;
                    c.A1 = c.S3 - c.A1;
                    c.RA = 0x801D4618;
                    SoTN_main.ratan2(c, m);
                    c.FP = c.V0;
                    c.A0 = c.FP;
                    c.RA = 0x801D4624;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.FP;
                    // Word +0x8 = rcos * 12 and +0xC = rsin * 12 (3v << 2); for angle 0, rcos =
                    // 4096 gives 0xC000 at +0x8.
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    memory.WriteU32(c.S4 + 0x8, c.V1);
                    c.RA = 0x801D463C;
                    SoTN_main.rsin(c, m);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = memory.ReadU16(c.S4 + 0x2E);
                    c.V1 = c.V1 << 2;
                    memory.WriteU32(c.S4 + 0xC, c.V1);
                    // Counter +0x80 starts at 0x80 and the substate moves to 1, so this setup runs
                    // once per target.
                    c.V1 = 0x80;
                    memory.WriteU16(c.S4 + 0x80, (ushort)(c.V1 >> 0));
                    c.V0 = c.V0 + 1;
                    memory.WriteU16(c.S4 + 0x2E, (ushort)(c.V0 >> 0));
                }
                // Substate 1 runs func_801C3A98 on each call, then measures the absolute distance
                // from this object to the stored target on each axis.
                c.RA = 0x801D4668;
                func_801C3A98(c, m);
                c.A0 = memory.ReadU32(c.S4 + 0x7C);
                c.V1 = (uint)(short)memory.ReadU16(c.S4 + 0x2);
                c.V0 = (uint)(short)memory.ReadU16(c.S4 + 0x6);
                c.A1 = (uint)(short)memory.ReadU16(c.A0 + 0x8);
                c.A0 = (uint)(short)memory.ReadU16(c.A0 + 0xA);
                c.S3 = c.A1 - c.V1;
                c.S5 = c.A0 - c.V0;
                // Two's-complement negation gives absolute values; e.g. dx = -5 becomes 5.
                if ((int)c.S3 < 0) {
                    c.S3 = ~c.S3;
                    c.S3 = c.S3 + 1;
                }
                if ((int)c.S5 < 0) {
                    c.S5 = ~c.S5;
                    c.S5 = c.S5 + 1;
                }
                // Both distances below 8 (say 5 and 3) reset the substate to 0 at once; otherwise
                // counter +0x80 is decremented, and reaching 0 also resets it.
                c.V0 = (int)c.S3 < 8 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = (int)c.S5 < 8 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.S5 < 8 ? 1u : 0u;
                    if (c.V0 != 0) {
                        goto L801D46B8;
                    }
                }
                c.V0 = memory.ReadU16(c.S4 + 0x80);
                c.V0 = c.V0 - 1;
                memory.WriteU16(c.S4 + 0x80, (ushort)(c.V0 >> 0));
                // Only the low 16 bits of the decremented counter are tested, matching the
                // halfword just stored.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    goto L801D46BC;
                }
L801D46B8: 
                memory.WriteU16(c.S4 + 0x2E, (ushort)(0 >> 0));
// S3 is the reference X minus this X, negated when +0x84 is set; e.g. reference 300, self 100,
// +0x84 = 0 gives 200.
L801D46BC: 
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x2E8A);
                c.V1 = (uint)(short)memory.ReadU16(c.S4 + 0x2);
                c.A0 = memory.ReadU8(c.S4 + 0x84);
                if (c.A0 == 0) {
                    c.S3 = c.V0 - c.V1;
                } else {
                    c.S3 = c.V0 - c.V1;
                    c.S3 = ~c.S3;
                    c.S3 = c.S3 + 1;
                }
                // Beyond 0x80 the +0x8/+0xC pair is overridden: +0xC = 0 and +0x8 = 0xC000, or
                // 0xFFFF4000 (that is -0xC000) when +0x84 is set. With S3 = 200 and +0x84 = 0,
                // +0x8 becomes 0xC000.
                c.V0 = (int)c.S3 < 0x81 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = (int)c.S3 < 0x40 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.S3 < 0x40 ? 1u : 0u;
                    c.V0 = memory.ReadU8(c.S4 + 0x84);
                    if (c.V0 == 0) {
                        memory.WriteU32(c.S4 + 0xC, 0);
                    } else {
                        memory.WriteU32(c.S4 + 0xC, 0);
                        c.V0 = 0xFFFF0000;
                        c.V0 = c.V0 | 0x4000;
                        goto L801D4710;
                    }
                    c.V0 = 0xC000;
L801D4710: 
                    memory.WriteU32(c.S4 + 0x8, c.V0);
                    // The below-0x40 test is redone after that branch, since its earlier result
                    // was overwritten by the +0x84 read.
                    c.V0 = (int)c.S3 < 0x40 ? 1u : 0u;
                }
                // Below 0x40 the override uses the opposite signs to the far case, and timer +0x82
                // counts down; reaching 0 calls 0x801C4578 with 5. From 0x40 up, the timer is
                // instead reloaded with 0x40.
                if (c.V0 == 0) {
                    c.V0 = 0x40;
                } else {
                    c.V0 = 0x40;
                    c.V0 = memory.ReadU8(c.S4 + 0x84);
                    if (c.V0 == 0) {
                        memory.WriteU32(c.S4 + 0xC, 0);
                    } else {
                        memory.WriteU32(c.S4 + 0xC, 0);
                        c.V0 = 0xC000;
                        goto L801D4750;
                    }
                    c.V0 = 0xFFFF0000;
                    c.V0 = c.V0 | 0x4000;
L801D4750: 
                    memory.WriteU32(c.S4 + 0x8, c.V0);
                    c.V0 = memory.ReadU16(c.S4 + 0x82);
                    c.V0 = c.V0 - 1;
                    memory.WriteU16(c.S4 + 0x82, (ushort)(c.V0 >> 0));
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0) {
                        goto L801D4780;
                    }
                    c.A0 = 0x5;
                    c.RA = 0x801D4774;
                    Dispatcher.Call(c, m, 0x801C4578);
                    goto L801D4780;
                }
                memory.WriteU16(c.S4 + 0x82, (ushort)(c.V0 >> 0));
// When byte +0x86 is nonzero, timer +0x96 counts down; at 0 one of three actions is chosen from
// the low two bits of Random_te1.
L801D4780: 
                c.V0 = memory.ReadU8(c.S4 + 0x86);
                if (c.V0 == 0) {
                    goto L801D4B90;
                }
                c.V0 = memory.ReadU16(c.S4 + 0x96);
                c.V0 = c.V0 - 1;
                memory.WriteU16(c.S4 + 0x96, (ushort)(c.V0 >> 0));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    goto L801D4B90;
                }
                c.RA = 0x801D47B4;
                Random_te1(c, m);
                // A random value of 0 or 1 reloads +0x96 with 0x100 and marks one child; 2 goes to
                // the 0x180 aiming loop; 3 goes to L801D48B0 with 0x280.
                c.V1 = c.V0 & 3;
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 3 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.V1 < 3 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 3;
                    } else {
                        c.V0 = 3;
                        if (c.V1 == c.V0) {
                            c.V0 = 0x280;
                            goto L801D48B0;
                        }
                        c.V0 = 0x280;
                        goto L801D4B90;
                    }
                    if ((int)c.V1 < 0) {
                        c.V0 = 0x100;
                        goto L801D4B90;
                    }
                    c.V0 = 0x100;
                    memory.WriteU16(c.S4 + 0x96, (ushort)(c.V0 >> 0));
                    c.RA = 0x801D47EC;
                    // A second random value is divided by byte +0x86 (6 after step 0) as signed;
                    // the remainder plus one picks which child to mark.
                    Random_te1(c, m);
                    c.V1 = memory.ReadU8(c.S4 + 0x86);
                    if (c.V1 != 0) {
                        if (c.V0 == 0x80000000 && c.V1 == 0xFFFFFFFF) {
                            c.LO = 0x80000000;
                            c.HI = 0;
                        } else {
                            c.LO = (uint)((int)c.V0 / (int)c.V1);
                            c.HI = (uint)((int)c.V0 % (int)c.V1);
                        }
                    }
                    // Bios.Break is called for a zero divisor or for 0x80000000 / -1, after LO/HI
                    // have been set; only the remainder in HI is used.
                    if (c.V1 == 0) {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    if (c.V1 != c.At) {
                        c.At = 0x80000000;
                    } else {
                        c.At = 0x80000000;
                        if (c.V0 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.V1 = c.HI;
                    c.S1 = c.S4 + 0xBC;
                    c.S0 = 0;
                    c.V1 = c.V1 + 1;
                    // Walks the first six child blocks, counting down only on those whose +0x34
                    // lacks flag 0x100; the block where the count reaches 0 gets byte +0x94 = 1.
                    // E.g. remainder 2 (n = 3) marks the third such child.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = memory.ReadU32(c.S1 + 0x34);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0) {
                            c.V1 = c.V1 - 1;
                        }
                        if (c.V1 == 0) {
                            c.S0 = c.S0 + 1;
                            goto L801D4870;
                        }
                        c.S0 = c.S0 + 1;
                        c.V0 = (int)c.S0 < 6 ? 1u : 0u;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.S1 = c.S1 + 0xBC;
                    }
                    c.S1 = c.S1 + 0xBC;
L801D4870: 
                    c.V0 = 1;
                    memory.WriteU8(c.S1 + 0x94, (byte)(c.V0 >> 0));
                    goto L801D4B90;
                }
                // Action 2 reloads +0x96 with 0x180, gets the angle from this object to the block
                // at 0x80072E88, and gives each of the first six children that angle at +0x90 and
                // byte +0x94 = 3.
                c.V0 = 0x180;
                memory.WriteU16(c.S4 + 0x96, (ushort)(c.V0 >> 0));
                c.A1 = 0x80070000;
                c.A1 = c.A1 + 0x2E88;
                c.A0 = c.S4;
                c.RA = 0x801D487C;
                TE1_GetAngleBetweenEntities(c, m);
                c.FP = c.V0;
                c.S0 = 0;
                c.A0 = 3;
                // S4 + 0x14C is +0x90 inside the first child, so V1 + 4 is that child's +0x94.
                c.V1 = c.S4 + 0x14C;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = c.S0 + 1;
                    memory.WriteU8(c.V1 + 4, (byte)(c.A0 >> 0));
                    memory.WriteU16(c.V1 + 0x0, (ushort)(c.FP >> 0));
                    c.V0 = (int)c.S0 < 6 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = c.V1 + 0xBC;
                }
                c.V1 = c.V1 + 0xBC;
                goto L801D4B90;
// Action 3 reloads +0x96 with 0x280. Among the first six children, each one without flag 0x100
// gets byte +0x94 = 5 and halfword +0x96 = 0x40, 0x80, 0xC0 and so on in order. For example, with
// the second child flagged, the first, third and fourth get 0x40, 0x80 and 0xC0.
L801D48B0: 
                memory.WriteU16(c.S4 + 0x96, (ushort)(c.V0 >> 0));
                c.V1 = 0x40;
                c.S0 = 0;
                c.A1 = 5;
                // A0 starts at +0x96 of the first child, so A0 - 0x62 is its flag word +0x34 and
                // A0 - 2 its byte +0x94.
                c.A0 = c.S4 + 0x152;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU32(c.A0 - 0x62);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 != 0) {
                        c.S0 = c.S0 + 1;
                    } else {
                        c.S0 = c.S0 + 1;
                        memory.WriteU16(c.A0 + 0x0, (ushort)(c.V1 >> 0));
                        c.V1 = c.V1 + 0x40;
                        memory.WriteU8(c.A0 - 0x2, (byte)(c.A1 >> 0));
                    }
                    c.V0 = (int)c.S0 < 6 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A0 = c.A0 + 0xBC;
                }
                c.A0 = c.A0 + 0xBC;
                goto L801D4B90;
// Dispatches on substate +0x2E: 0 aims at a fixed point, 1 waits for X to cross 0x80, 2 adds to
// +0xC; other values do nothing here.
L801D48F4: 
                c.V1 = memory.ReadU16(c.S4 + 0x2E);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.A0 = 0x40;
                            goto L801D4930;
                        }
                        c.A0 = 0x40;
                        goto L801D4B90;
                    }
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L801D4B90;
                    }
                    goto L801D49E0;
// Aims at the fixed point X 0x80, Y 0x40 with ratan2(0x40 - Y, 0x80 - X), then sets +0x8 = rcos *
// 48 and +0xC = rsin * 48 (3v << 4).
L801D4930: 
                    c.V0 = (uint)(short)memory.ReadU16(c.S4 + 0x6);
                    c.A0 = c.A0 - c.V0;
                    c.V0 = (uint)(short)memory.ReadU16(c.S4 + 0x2);
                    c.A1 = 0x80;
                    c.A1 = c.A1 - c.V0;
                    c.RA = 0x801D494C;
                    SoTN_main.ratan2(c, m);
                    c.FP = c.V0;
                    c.A0 = c.FP;
                    c.RA = 0x801D4958;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.FP;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 4;
                    memory.WriteU32(c.S4 + 0x8, c.V1);
                    c.RA = 0x801D4970;
                    SoTN_main.rsin(c, m);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 4;
                    memory.WriteU32(c.S4 + 0xC, c.V1);
                    c.V1 = memory.ReadU16(c.S4 + 0x2E);
                    c.V0 = memory.ReadU8(c.S4 + 0x84);
                    c.V1 = c.V1 + 1;
                    // Flips bit 0 of side byte +0x84 with XOR and advances to substate 1.
                    c.V0 = c.V0 ^ 1;
                    memory.WriteU8(c.S4 + 0x84, (byte)(c.V0 >> 0));
                    memory.WriteU16(c.S4 + 0x2E, (ushort)(c.V1 >> 0));
                    goto L801D4B90;
                }
                // With +0x84 set, X of 0x81 or more stores +0x8 = 0x30000 and advances; with it
                // clear, X below 0x80 stores 0xFFFD0000 and advances. E.g. X = 0x90 with +0x84 set
                // advances, X = 0x80 does not.
                c.RA = 0x801D49A4;
                func_801C3A98(c, m);
                c.V0 = memory.ReadU8(c.S4 + 0x84);
                c.S3 = (uint)(short)memory.ReadU16(c.S4 + 0x2);
                if (c.V0 == 0) {
                    c.V0 = (int)c.S3 < 0x81 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.S3 < 0x81 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V1 = 0x30000;
                        goto L801D4B90;
                    }
                    c.V1 = 0x30000;
                    c.V0 = memory.ReadU16(c.S4 + 0x2E);
                    memory.WriteU32(c.S4 + 0x8, c.V1);
                    goto L801D4B30;
                }
                c.V0 = (int)c.S3 < 0x80 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V1 = 0xFFFD0000;
                    goto L801D4B90;
                }
                c.V1 = 0xFFFD0000;
                c.V0 = memory.ReadU16(c.S4 + 0x2E);
                memory.WriteU32(c.S4 + 0x8, c.V1);
                goto L801D4B30;
// Substate 2 adds 0x2000 to +0xC on each call and calls 0x801C4578 with 6 once S3 (reference X
// minus X, negated when +0x84 is set) reaches 0x71; S3 = 0x70 does nothing.
L801D49E0: 
                c.RA = 0x801D49E8;
                func_801C3A98(c, m);
                c.V0 = memory.ReadU32(c.S4 + 0xC);
                c.V0 = c.V0 + 0x2000;
                memory.WriteU32(c.S4 + 0xC, c.V0);
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)memory.ReadU16(c.A0 + 0x2E8A);
                c.V0 = (uint)(short)memory.ReadU16(c.S4 + 0x2);
                c.V1 = memory.ReadU8(c.S4 + 0x84);
                if (c.V1 == 0) {
                    c.S3 = c.A0 - c.V0;
                } else {
                    c.S3 = c.A0 - c.V0;
                    c.S3 = ~c.S3;
                    c.S3 = c.S3 + 1;
                }
                c.V0 = (int)c.S3 < 0x71 ? 1u : 0u;
                if (c.V0 != 0) {
                    goto L801D4B90;
                }
                c.A0 = 6;
                c.RA = 0x801D4A2C;
                Dispatcher.Call(c, m, 0x801C4578);
                goto L801D4B90;
// Dispatches on substate +0x2E: 0 sets flag 0x100 on all ten children, 1 adds to +0xC and spawns
// blocks, and 2 waits for every child's +0x56 to reach 0 before destroying everything.
L801D4A34: 
                c.V1 = memory.ReadU16(c.S4 + 0x2E);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.S0 = 0;
                            goto L801D4A70;
                        }
                        c.S0 = 0;
                        goto L801D4B90;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V1 = 0;
                        goto L801D4B40;
                    }
                    c.V1 = 0;
                    goto L801D4B90;
L801D4A70: 
                    memory.WriteU16(c.S4 + 0x3C, (ushort)(0 >> 0));
                    // S4 + 0xF0 is +0x34 of the first child; the loop ORs flag 0x100 into it for
                    // ten consecutive children, which also makes the shared-tail layout loops skip
                    // them.
                    c.V1 = c.S4 + 0xF0;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = memory.ReadU32(c.V1 + 0x0);
                        c.S0 = c.S0 + 1;
                        c.V0 = c.V0 | 0x100;
                        memory.WriteU32(c.V1 + 0x0, c.V0);
                        c.V0 = (int)c.S0 < 0xA ? 1u : 0u;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.V1 = c.V1 + 0xBC;
                    }
                    c.V1 = c.V1 + 0xBC;
                    // Clears +0x3C and +0x1E, ORs 4 into byte +0x19 and moves to substate 1.
                    c.V1 = memory.ReadU16(c.S4 + 0x2E);
                    c.V0 = memory.ReadU8(c.S4 + 0x19);
                    memory.WriteU16(c.S4 + 0x1E, (ushort)(0 >> 0));
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 | 4;
                    memory.WriteU8(c.S4 + 0x19, (byte)(c.V0 >> 0));
                    memory.WriteU16(c.S4 + 0x2E, (ushort)(c.V1 >> 0));
                    goto L801D4B90;
                }
                // Substate 1 grows +0xC by 0x1800 and lowers halfword +0x1E by 4 on each call;
                // when the low three bits of the word at 0x8003C854 are 0, TE1_AllocEntity is
                // called with A0 = 0x8007D308 and A1 = 0x8007EA88.
                c.RA = 0x801D4ABC;
                func_801C3A98(c, m);
                c.V0 = memory.ReadU32(c.S4 + 0xC);
                c.V1 = 0x80040000;
                c.V1 = memory.ReadU32(c.V1 - 0x37AC);
                c.V0 = c.V0 + 0x1800;
                memory.WriteU32(c.S4 + 0xC, c.V0);
                c.V0 = memory.ReadU16(c.S4 + 0x1E);
                c.V1 = c.V1 & 7;
                c.V0 = c.V0 - 4;
                if (c.V1 != 0) {
                    memory.WriteU16(c.S4 + 0x1E, (ushort)(c.V0 >> 0));
                } else {
                    memory.WriteU16(c.S4 + 0x1E, (ushort)(c.V0 >> 0));
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x2CF8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801D4AF4;
                    TE1_AllocEntity(c, m);
                    c.S1 = c.V0;
                    // TE1_AllocEntity may return 0; only a non-zero block is filled by
                    // TE1_CreateEntityFromEntity with A0 = 2 and then given +0x30 = 3.
                    if (c.S1 == 0) {
                        c.A0 = 0x2;
                    } else {
                        c.A0 = 0x2;
                        c.A1 = c.S4;
                        c.A2 = c.S1;
                        c.RA = 0x801D4B0C;
                        TE1_CreateEntityFromEntity(c, m);
                        c.V0 = 0x3;
                        memory.WriteU16(c.S1 + 0x30, (ushort)(c.V0 >> 0));
                    }
                }
                // Once signed Y (+0x6) reaches 0x161 the substate advances; Y = 0x160 stays in
                // substate 1.
                c.V0 = (uint)(short)memory.ReadU16(c.S4 + 0x6);
                c.V0 = (int)c.V0 < 0x161 ? 1u : 0u;
                if (c.V0 != 0) {
                    goto L801D4B90;
                }
                c.V0 = memory.ReadU16(c.S4 + 0x2E);
// Shared increment of substate +0x2E; every jump here loads +0x2E into V0 first.
L801D4B30: 
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S4 + 0x2E, (ushort)(c.V0 >> 0));
                goto L801D4B90;
// Counts how many of the ten children have halfword +0x56 equal to 0; S0 runs from 9 down to -1,
// giving ten passes, and V1 starts at 0.
L801D4B40: 
                c.S1 = c.S4 + 0xBC;
                c.S0 = 9;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x56);
                    if (c.V0 != 0) {
                        c.S0 = c.S0 - 1;
                    } else {
                        c.S0 = c.S0 - 1;
                        c.V1 = c.V1 + 1;
                    }
                    if ((int)c.S0 < 0) {
                        break;
                    }
                    c.S1 = c.S1 + 0xBC;
                }
                c.S1 = c.S1 + 0xBC;
                c.S0 = 0xA;
                // Only when all ten are 0 are this object and its ten children destroyed, through
                // eleven TE1_DestroyEntity calls on consecutive 0xBC-byte blocks, leaving through
                // L801D4DD8; otherwise the shared tail runs.
                if (c.V1 != c.S0) {
                    c.S1 = c.S4;
                } else {
                    c.S1 = c.S4;
                    c.S0 = 0;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = c.S1;
                        c.RA = 0x801D4B78;
                        TE1_DestroyEntity(c, m);
                        c.S0 = c.S0 + 1;
                        c.V0 = (int)c.S0 < 0xB ? 1u : 0u;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.S1 = c.S1 + 0xBC;
                    }
                    c.S1 = c.S1 + 0xBC;
                    goto L801D4DD8;
                }
            }
// Shared tail, skipped while this object's flag 0x100 is set. dx and dy run from this object's
// +0x2/+0x6 to the reference point; ratan2 gives the angle FP, and SquareRoot0 is passed dx*dx +
// dy*dy.
L801D4B90: 
            c.V0 = memory.ReadU32(c.S4 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) {
                c.A1 = 0x80070000;
                c.A1 = (uint)(short)memory.ReadU16(c.A1 + 0x2E8A);
                c.V1 = (uint)(short)memory.ReadU16(c.S4 + 0x2);
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)memory.ReadU16(c.A0 + 0x2E8E);
                c.V0 = (uint)(short)memory.ReadU16(c.S4 + 0x6);
                c.S3 = c.A1 - c.V1;
                c.S5 = c.A0 - c.V0;
                c.A0 = c.S5;
                c.A1 = c.S3;
                c.RA = 0x801D4BD0;
                SoTN_main.ratan2(c, m);
                // The products use 64-bit math and keep only the low word, as LO holds it; dx = 3
                // and dy = 4 pass 25 to SquareRoot0.
                long e = (long)(int)c.S3 * (long)(int)c.S3;
                c.LO = (uint)e;
                c.HI = (uint)(e >> 32);
                c.V1 = c.LO;
                long f = (long)(int)c.S5 * (long)(int)c.S5;
                c.LO = (uint)f;
                c.HI = (uint)(f >> 32);
                c.S1 = c.S4 + 0xBC;
                c.S2 = 0xFFFFFFD0;
                c.S0 = 0;
                c.S6 = c.S4 + 0x148;
                c.FP = c.V0;
                // FP + 0x400 is kept in the frame word at +0x10 for the first layout loop; 0x400
                // is a quarter of the 0x1000 full turn that rcos and rsin use.
                c.A3 = c.FP + 0x400;
                memory.WriteU32(c.SP + 0x10, c.A3);
                c.A0 = c.LO;
                c.A0 = c.V1 + c.A0;
                c.RA = 0x801D4C0C;
                SoTN_main.SquareRoot0(c, m);
                c.S7 = c.V0;
                // The full words at +0x0 and +0x4 give the layout's base X and Y.
                c.S3 = memory.ReadU32(c.S4 + 0x0);
                c.S5 = memory.ReadU32(c.S4 + 0x4);
                // Places the first six children: each gets +0x88 = base X + (S2 * rcos) << 4 and
                // +0x8C = base Y + (S2 * rsin) << 4, with S6 at +0x8C of the current child.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = memory.ReadU32(c.SP + 0x10);
                    c.RA = 0x801D4C24;
                    SoTN_main.rcos(c, m);
                    long g = (long)(int)c.S2 * (long)(int)c.V0;
                    c.LO = (uint)g;
                    c.HI = (uint)(g >> 32);
                    c.A0 = memory.ReadU32(c.SP + 0x10);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.S3 + c.V0;
                    memory.WriteU32(c.S6 + 0xFFFFFFFC, c.V0);
                    c.RA = 0x801D4C40;
                    SoTN_main.rsin(c, m);
                    long h = (long)(int)c.S2 * (long)(int)c.V0;
                    c.LO = (uint)h;
                    c.HI = (uint)(h >> 32);
                    // S2 runs -0x30, -0x20, -0x10 and then jumps from 0 to 0x10, so the six
                    // offsets are -48, -32, -16, 16, 32 and 48, with none at 0. With rcos = 4096,
                    // -48 * 4096 << 4 is -48 * 0x10000.
                    c.S2 = c.S2 + 0x10;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.S5 + c.V0;
                    if (c.S2 != 0) {
                        memory.WriteU32(c.S6 + 0x0, c.V0);
                    } else {
                        memory.WriteU32(c.S6 + 0x0, c.V0);
                        c.S2 = 0x10;
                    }
                    c.S0 = c.S0 + 1;
                    c.S6 = c.S6 + 0xBC;
                    c.V0 = (int)c.S0 < 6 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 0xBC;
                }
                c.S1 = c.S1 + 0xBC;
                // Halves the distance, rounding toward zero by adding the sign bit first, and
                // clamps it to 0x20..0x48; e.g. 0x101 halves to 0x80 and clamps to 0x48, while
                // 0x30 halves to 0x18 and clamps to 0x20.
                c.V0 = c.S7 >> 31;
                c.V0 = c.S7 + c.V0;
                c.S7 = (uint)((int)c.V0 >> 1);
                c.V0 = (int)c.S7 < 0x20 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = (int)c.S7 < 0x49 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.S7 < 0x49 ? 1u : 0u;
                    c.S7 = 0x20;
                    c.V0 = (int)c.S7 < 0x49 ? 1u : 0u;
                }
                if (c.V0 != 0) {
                    c.S0 = 0;
                } else {
                    c.S0 = 0;
                    c.S7 = 0x48;
                }
                // Moves the base point by that clamped distance along FP, again scaled by << 4.
                c.A0 = c.FP;
                c.RA = 0x801D4CA8;
                SoTN_main.rcos(c, m);
                long i = ((long)(int)c.S7 * (long)(int)c.V0);
                c.LO = (uint)i;
                c.HI = (uint)(i >> 32);
                c.A0 = c.FP;
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.S3 = c.S3 + c.V0;
                c.RA = 0x801D4CC0;
                SoTN_main.rsin(c, m);
                long k = ((long)(int)c.S7 * (long)(int)c.V0);
                c.LO = (uint)k;
                c.HI = (uint)(k >> 32);
                // S2 starts at -(byte +0x87 >> 1) * 24; with +0x87 = 4 from step 0 that is -48, so
                // the offsets run -48, -24, 0 and 24.
                c.S6 = c.FP + 0x400;
                c.V1 = memory.ReadU8(c.S4 + 0x87);
                // S1 moves from the seventh child's start to its +0x8C, so S1 - 0x58 is that
                // child's flag word +0x34 and S1 + 4 its +0x90.
                c.S1 = c.S1 + 0x8C;
                c.V1 = c.V1 >> 1;
                c.V1 = ~c.V1;
                c.V1 = c.V1 + 1;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.S2 = c.V0 << 3;
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.S5 = c.S5 + c.V0;
                // Places children seven to ten across the direction FP + 0x400 around the moved
                // base, but only those without flag 0x100. Each placed child also gets FP at
                // +0x90, and S2 steps by 0x18 only for placed children.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU32(c.S1 - 0x58);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 != 0) {
                        c.S0 = c.S0 + 1;
                    } else {
                        c.S0 = c.S0 + 1;
                        c.A0 = c.S6;
                        memory.WriteU16(c.S1 + 0x4, (ushort)(c.FP >> 0));
                        c.RA = 0x801D4D10;
                        SoTN_main.rcos(c, m);
                        long l = ((long)(int)c.S2 * (long)(int)c.V0);
                        c.LO = (uint)l;
                        c.HI = (uint)(l >> 32);
                        c.A0 = c.S6;
                        c.V0 = c.LO;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.S3 + c.V0;
                        memory.WriteU32(c.S1 + 0xFFFFFFFC, c.V0);
                        c.RA = 0x801D4D2C;
                        SoTN_main.rsin(c, m);
                        long n = ((long)(int)c.S2 * (long)(int)c.V0);
                        c.LO = (uint)n;
                        c.HI = (uint)(n >> 32);
                        c.S2 = c.S2 + 0x18;
                        c.V0 = c.LO;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.S5 + c.V0;
                        memory.WriteU32(c.S1 + 0x0, c.V0);
                    }
                    c.V0 = (int)c.S0 < 4 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 0xBC;
                }
                c.S1 = c.S1 + 0xBC;
                // When the low four bits of +0x34 are 0, halfword +0x16 alternates on bit 0 of the
                // word at 0x8003C854: 0x21F when odd, 0x220 when even.
                c.V0 = memory.ReadU32(c.S4 + 0x34);
                c.V0 = c.V0 & 0xF;
                if (c.V0 == 0) {
                    c.V0 = 0x80040000;
                    c.V0 = memory.ReadU32(c.V0 - 0x37AC);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0) {
                        c.V0 = 0x21F;
                    } else {
                        c.V0 = 0x21F;
                        c.V0 = 0x220;
                    }
                    memory.WriteU16(c.S4 + 0x16, (ushort)(c.V0 >> 0));
                }
                // When the low four bits of that word are 0, TE1_AllocEntity is called as before.
                // A non-zero block is created from this object with A0 = 0x44, gets this object's
                // address at +0x80, and gets this object's +0x24 plus 1.
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x37AC);
                c.V0 = c.V0 & 0xF;
                if (c.V0 == 0) {
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x2CF8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801D4DAC;
                    TE1_AllocEntity(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0) {
                        c.A0 = 0x44;
                    } else {
                        c.A0 = 0x44;
                        c.A1 = c.S4;
                        c.A2 = c.S1;
                        c.RA = 0x801D4DC4;
                        TE1_CreateEntityFromEntity(c, m);
                        memory.WriteU32(c.S1 + 0x80, c.S4);
                        c.V0 = memory.ReadU16(c.S4 + 0x24);
                        c.V0 = c.V0 + 1;
                        memory.WriteU16(c.S1 + 0x24, (ushort)(c.V0 >> 0));
                    }
                }
            }
// Restores the return address, FP and S0-S7 from the frame and releases its 0x40 bytes.
L801D4DD8: 
            c.RA = memory.ReadU32(c.SP + 0x3C);
            c.FP = memory.ReadU32(c.SP + 0x38);
            c.S7 = memory.ReadU32(c.SP + 0x34);
            c.S6 = memory.ReadU32(c.SP + 0x30);
            c.S5 = memory.ReadU32(c.SP + 0x2C);
            c.S4 = memory.ReadU32(c.SP + 0x28);
            c.S3 = memory.ReadU32(c.SP + 0x24);
            c.S2 = memory.ReadU32(c.SP + 0x20);
            c.S1 = memory.ReadU32(c.SP + 0x1C);
            c.S0 = memory.ReadU32(c.SP + 0x18);
            rsp = rsp + 0x40;
        }
    }
}
