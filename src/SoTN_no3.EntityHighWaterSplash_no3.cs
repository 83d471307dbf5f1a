/*
 * Three per-update handlers each take a pointer to an entity record in A0 and keep it in S0. Each
 * runs a small state machine keyed on the halfword at offset 44, reading and writing fields of
 * that record through PSMemory and calling the shared InitializeEntity, MoveEntity, DestroyEntity,
 * Random and Dispatcher routines. The first sets up the record, counts down, then moves through
 * two stages that add constants to its fields until a check on the signed halfword at offset 6
 * destroys it. The second sets up, then moves and lowers a byte field on each call until a 32-step
 * countdown destroys it. The third sets itself up, then on calls that pass two global gates picks
 * a random coordinate and creates one of two child entities there.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_no3 {
        /// <summary>
        /// Function: EntityHighWaterSplash
        /// Stack frame: 24 bytes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHighWaterSplash_no3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            uint vaddr;
            
            // === FUNCTION PROLOGUE ===
            c.SP = c.SP - 24;
            // S0 and RA are saved here because every path, including the calls below, ends at the
            // shared epilogue label that restores them.
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            // The step is unsigned, so the branches below route 0 to setup, 1 to the countdown, 2
            // and 3 to their own stages, and any other value straight to the epilogue.
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto Label_at_LOC_00103BFC;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) goto Label_at_LOC_00103CB4;
                goto Label_at_LOC_00103BD8;
            }
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = 3;
                goto Label_at_LOC_00103C3C;
            }
            c.V0 = 3;
            if (c.V1 != c.V0) goto Label_at_LOC_00103CB4;
            goto Label_at_LOC_00103C90;
            
            Label_at_LOC_00103BD8:
            c.A0 = 0x80180000u;
            // Step 0 setup calls InitializeEntity with a table address in A0, then fills in fields
            // of the record held in S0.
            c.A0 = c.A0 + 2756;
            c.RA = 0x801D4764;
            InitializeEntity_no3(c, m);
            c.V0 = 2;
            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            // Stored as a 32-bit word whose signed value is -0x50000; steps 2 and 3 later add
            // 16384 to it on each call.
            c.V0 = 0xFFFB0000;
            mem.WriteU32(c.S0 + 12, c.V0);
            c.V0 = 0x8162;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 16;
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 0x8018;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 48;
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 160;
            mem.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 0x100;
            mem.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 25);
            c.A0 = mem.ReadU8(c.S0 + 48);
            c.V1 = 0x1A0;
            mem.WriteU16(c.S0 + 28, (ushort)c.V1);
            // Bits 0, 1 and 3 end up set in the byte at offset 25; it is re-read before the second
            // OR so both updates land.
            c.V0 = c.V0 | 3;
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V1 = mem.ReadU8(c.S0 + 25);
            c.V0 = 0x11;
            // Offset 133 starts at 17, and offset 132 is loaded from the byte at offset 48, so the
            // step 1 delay depends on that field.
            mem.WriteU8(c.S0 + 133, (byte)c.V0);
            mem.WriteU8(c.S0 + 132, (byte)c.A0);
            c.V1 = c.V1 | 8;
            mem.WriteU8(c.S0 + 25, (byte)c.V1);
            goto Label_at_LOC_00103CB4;
            
            Label_at_LOC_00103BFC:
            c.V1 = mem.ReadU8(c.S0 + 133);
            c.V0 = mem.ReadU8(c.S0 + 132);
            // Both counters are decremented together, but only offset 132 decides when step 1
            // ends; if it starts at 3, the third call reaches 0 and the step becomes 2.
            c.V1 = c.V1 - 1;
            c.V0 = c.V0 - 1;
            mem.WriteU8(c.S0 + 132, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            // Byte arithmetic wraps, so a starting value of 0 in offset 132 gives a 256-call
            // delay.
            if (c.V0 != 0) {
                mem.WriteU8(c.S0 + 133, (byte)c.V1);
                goto Label_at_LOC_00103CB4;
            }
            mem.WriteU8(c.S0 + 133, (byte)c.V1);
            // The incremented step is written by the shared store at LOC_00103C48.
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            goto Label_at_LOC_00103C48;
            
            Label_at_LOC_00103C3C:
            c.A0 = 0x80180000u;
            // Step 2 passes a table address in A0 and the entity in A1 to the dispatched routine,
            // then moves the entity.
            c.A0 = c.A0 + 14768;
            c.A1 = c.S0;
            c.RA = 0x801D4814;
            Dispatcher.Call(c, m, 0x801C4D94);
            c.RA = 0x801D481C;
            MoveEntity_no3(c, m);
            c.V0 = mem.ReadU32(c.S0 + 12);
            c.V1 = mem.ReadU16(c.S0 + 26);
            // Each call adds 16384 to the word at offset 12, adds 6 to the halfword at offset 26,
            // and subtracts 4 from the one at offset 28.
            c.V0 = c.V0 + 16384;
            mem.WriteU32(c.S0 + 12, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 28);
            c.V1 = c.V1 + 6;
            mem.WriteU16(c.S0 + 26, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 4;
            // The halfword at offset 6 is compared as signed, so 256 or any negative value keeps
            // the entity and 257 or more destroys it.
            c.V1 = (uint)((int)c.V1 < 257 ? 1 : 0);
            if (c.V1 != 0) {
                mem.WriteU16(c.S0 + 28, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S0 + 28, (ushort)c.V0);
                c.A0 = c.S0;
                c.RA = 0x801D4854;
                DestroyEntity_no3(c, m);
            }
            // Offset 133 still holds what step 1 left in it; when it reaches 0, the word at offset
            // 12 is cleared and the step advances to 3.
            c.V0 = mem.ReadU8(c.S0 + 133);
            c.V0 = c.V0 - 1;
            mem.WriteU8(c.S0 + 133, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0) goto Label_at_LOC_00103CB4;
            c.V0 = mem.ReadU16(c.S0 + 44);
            mem.WriteU32(c.S0 + 12, 0);
            c.V0 = c.V0 + 1;
            // This is the shared store of the new step from step 1 and step 2.
            Label_at_LOC_00103C48:
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto Label_at_LOC_00103CB4;
            
            Label_at_LOC_00103C90:
            c.A0 = 0x80180000u;
            // Step 3 stays in place: the same dispatched call runs each time, and movement and
            // field updates happen only when it returns 0 in V0.
            c.A0 = c.A0 + 14768;
            c.A1 = c.S0;
            c.RA = 0x801D4894;
            Dispatcher.Call(c, m, 0x801C4D94);
            if (c.V0 == 0) {
                c.RA = 0x801D48A4;
                MoveEntity_no3(c, m);
                c.V0 = mem.ReadU32(c.S0 + 12);
                c.V1 = mem.ReadU16(c.S0 + 28);
                c.V0 = c.V0 + 16384;
                mem.WriteU32(c.S0 + 12, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 26);
                c.V1 = c.V1 - 4;
                mem.WriteU16(c.S0 + 28, (ushort)c.V1);
                c.V0 = c.V0 + 6;
                mem.WriteU16(c.S0 + 26, (ushort)c.V0);
            }
            // The destroy check runs whatever the dispatched call returned.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801D48E4;
                DestroyEntity_no3(c, m);
            }
            
            // All paths, including steps above 3, exit here.
            Label_at_LOC_00103CB4:
            // === FUNCTION EPILOGUE ===
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            vaddr = c.SP + 24;
            c.SP = vaddr;
            return;
        }
        
        /// <summary>
        /// Function: EntityDeadMerman
        /// Stack frame: 24 bytes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDeadMerman_no3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            uint vaddr;
            
            // === FUNCTION PROLOGUE ===
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            // A zero step sends the record to setup; any other step takes the per-call path.
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0) goto Label_at_LOC_00103A4C;
            c.RA = 0x801D497C;
            MoveEntity_no3(c, m);
            c.V0 = mem.ReadU8(c.S0 + 132);
            c.V1 = mem.ReadU32(c.S0 + 12);
            c.A0 = mem.ReadU8(c.S0 + 108);
            // The byte at offset 132 counts down from 32 set at setup, so DestroyEntity runs on
            // the 32nd call after setup.
            c.V0 = c.V0 - 1;
            // Each call adds 4096 to the word at offset 12, which setup also starts at 4096.
            c.V1 = c.V1 + 4096;
            // Adding 254 and storing a byte subtracts 2 modulo 256, so offset 108 goes 128, 126,
            // 124, and so on.
            c.A0 = c.A0 + 254;
            mem.WriteU8(c.S0 + 132, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            mem.WriteU32(c.S0 + 12, c.V1);
            if (c.V0 != 0) {
                mem.WriteU8(c.S0 + 108, (byte)c.A0);
                goto Label_at_LOC_00103B78;
            }
            mem.WriteU8(c.S0 + 108, (byte)c.A0);
            c.A0 = c.S0;
            c.RA = 0x801D49B0;
            DestroyEntity_no3(c, m);
            goto Label_at_LOC_00103B78;
            
            Label_at_LOC_00103A4C:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2888;
            c.RA = 0x801D4928;
            InitializeEntity_no3(c, m);
            c.V0 = 13;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 32;
            mem.WriteU8(c.S0 + 132, (byte)c.V0);
            c.V0 = 4096;
            mem.WriteU32(c.S0 + 12, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V1 = 128;
            mem.WriteU8(c.S0 + 108, (byte)c.V1);
            c.V1 = mem.ReadU32(c.S0 + 52);
            mem.WriteU16(c.S0 + 60, (ushort)0);
            // The halfword at offset 22 becomes the value at offset 48 plus 14.
            c.V0 = c.V0 + 14;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 25);
            // Bit 0x2000 is set in the word at offset 52 here, and the spawner below sets it the
            // same way.
            c.V1 = c.V1 | 0x2000;
            mem.WriteU32(c.S0 + 52, c.V1);
            c.V0 = c.V0 | 8;
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            
            Label_at_LOC_00103B78:
            // === FUNCTION EPILOGUE ===
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            vaddr = c.SP + 24;
            c.SP = vaddr;
            return;
        }

        
        /// <summary>
        /// Function: EntityMermanSpawner
        /// Stack frame: 32 bytes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMermanSpawner_no3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            uint vaddr;
            
            // === FUNCTION PROLOGUE ===
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            // S1 and S2 are callee-saved registers, so their values survive the Random and
            // dispatcher calls that follow.
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 44);
            // Setup runs only at step 0, and the spawn logic below runs on every call, including
            // that one.
            if (c.V0 == 0) {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2768;
                c.RA = 0x801D49FC;
                InitializeEntity_no3(c, m);
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V0 = c.V0 | 0x2000;
                mem.WriteU32(c.S0 + 52, c.V0);
            }
            c.V0 = 0x80040000u;
            // Spawning is tried only when the low six bits of this global word are zero.
            c.V0 = mem.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 63;
            if (c.V0 != 0) goto Label_at_LOC_00103A50;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 12434);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 13278);
            c.S2 = 0x80070000u;
            c.S2 = c.S2 + 13272;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            // The sum is truncated to 16 bits and sign-extended, so a sum of 0x10100 counts as 256
            // and passes the check, while 0xFFFF counts as -1 and fails it.
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            if (c.V0 != 0) goto Label_at_LOC_00103A50;
            c.S0 = 0x80070000u;
            c.S0 = mem.ReadU16(c.S0 + 12430);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 13274);
            c.S0 = c.S0 + c.V0;
            c.RA = 0x801D4A6C;
            Random_no3(c, m);
            // The coordinate is the sum of two globals plus a Random result, offset by -128.
            c.S0 = c.S0 - 128;
            c.S0 = c.S0 + c.V0;
            c.V0 = c.S0 - 64;
            // This unsigned check accepts exactly 64 through 704 in 16 bits; for example, 300
            // gives 236 and passes, while 40 wraps to 65512 and fails.
            c.V0 = c.V0 & 65535;
            c.V0 = (uint)(c.V0 < 641 ? 1 : 0);
            if (c.V0 == 0) {
                c.S1 = c.S0;
            } else {
                c.S1 = c.S0;
                // S2 still holds the global base address here, so both arguments are offsets from
                // it; a zero return in V0 means no child is created.
                c.A0 = c.S2 + 30080;
                c.A1 = c.S2 + 31960;
                c.RA = 0x801D4A94;
                Dispatcher.Call(c, m, 0x801C54D4);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.S2 = 496;
                } else {
                    c.S2 = 496;
                    c.RA = 0x801D4AA8;
                    Random_no3(c, m);
                    // One random bit chooses between type 58 and type 65, passed in A0 with the
                    // source entity in A1.
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.A0 = 58;
                    } else {
                        c.A0 = 58;
                        c.A1 = c.S0;
                        c.RA = 0x801D4ABC;
                        CreateEntityFromCurrentEntity_no3(c, m);
                        c.RA = 0x801D4AC4;
                        Random_no3(c, m);
                        c.V0 = c.V0 & 1;
                        // Only the type 58 child gets a second random bit written to its offset
                        // 48.
                        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                        goto Label_at_LOC_00103A40;
                    }
                    c.A0 = 65;
                    c.A1 = c.S0;
                    c.RA = 0x801D4ADC;
                    CreateEntityFromCurrentEntity_no3(c, m);
                    
                    Label_at_LOC_00103A40:
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16(c.V0 + 12430);
                    c.V0 = c.S1 - c.V0;
                    // The child's halfword at offset 2 is the chosen coordinate minus the global
                    // at offset 12430, and its offset 6 is 496 minus the global at offset 12434.
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16(c.V0 + 12434);
                    c.V0 = c.S2 - c.V0;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
            }
            
            Label_at_LOC_00103A50:
            // === FUNCTION EPILOGUE ===
            c.RA = mem.ReadU32(c.SP + 28);
            // The registers are restored in reverse of the prologue's frame layout, and then the
            // 32-byte frame is released.
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            vaddr = c.SP + 32;
            c.SP = vaddr;
            return;
        }
}
}
