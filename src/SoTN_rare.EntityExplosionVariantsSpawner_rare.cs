using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled{
    public static partial class SoTN_rare{
        /// <summary>
        /// Spawns A1 &amp; 0xFF explosion entities from the entity in A0. A2's low byte goes to
        /// +0x30 and A3 is added to the source x. The stack arguments give the y offset (SP+0x10),
        /// the +0x94 base (byte at SP+0x14) and a signed 16-bit x step (SP+0x18).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariantsSpawner_rare(CpuContext c, IMemory m){
            var p = (PSMemory)m;
            // S0-S7, FP and RA are saved here and restored at the end. The save slots must match
            // the reload offsets.
            c.SP -= 0x40u;               // [Px4-store-phase] frame 0x40
            // With the frame open, the caller's SP+0x10 is now SP+0x50, so stack arguments are
            // read at shifted offsets.
            c.V1 = p.ReadU32(c.SP + 0x50u); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x24u, c.S3); // [Px4-store-phase] LDST
            c.S3 = c.A0;                 // [Px4-store-phase] sanity
            p.WriteU32(c.SP + 0x18u, c.S0); // [Px4-store-phase] LDST
            c.S0 = 0x00000000u;          // [Px4-store-phase] sanity
            p.WriteU32(c.SP + 0x28u, c.S4); // [Px4-store-phase] LDST
            c.S4 = c.A1;                 // [Px4-store-phase] sanity
            p.WriteU32(c.SP + 0x34u, c.S7); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x3Cu, c.RA); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x38u, c.FP); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x30u, c.S6); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x2Cu, c.S5); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x20u, c.S2); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x1Cu, c.S1); // [Px4-store-phase] LDST
            c.V0 = p.ReadU16(c.S3 + 0x00000006); // [Px4-store-phase] LDST
            c.S2 = p.ReadU8(c.SP + 0x54u); // [Px4-store-phase] LDST
            c.FP = c.V0 + c.V1;          // [Px4-store-phase] sanity
            c.V0 = p.ReadU16(c.S3 + 0x00000002); // [Px4-store-phase] LDST
            c.V1 = p.ReadU32(c.SP + 0x58u); // [Px4-store-phase] LDST
            c.A0 = c.V0 + c.A3;          // [Px4-store-phase] sanity
            c.V0 = c.S4 & 0xFF;          // [Px4-store-phase] ANDI
            // A count of 0 spawns nothing. The mask keeps the count in 0-255, so it is never
            // negative.
            if ((int)c.V0 <= 0) { goto L2; } // [Px4-store-phase] BLEZ
            c.S7 = c.A2;                 // [Px4-store-phase] sanity
            c.S5 = 0x80070000u;          // [Px4-store-phase] LUI
            c.S5 = c.S5 - 0x56A8u;       // [Px4-store-phase] ADDIU
            c.V0 = c.V1 << 16;           // [Px4-store-phase] SLLI
            // Only the low 16 bits of the step count, sign-extended, so 0xFFF8 gives -8.
            c.S6 = (uint)((int)c.V0 >> 16); // [Px4-store-phase] SRAI
            c.S1 = c.A0;                 // [Px4-store-phase] sanity
        L1:                           // [Px4-store-phase] loop top
            Interrupts.Poll(c, m);       // [Px4-store-phase] sanity
            c.A0 = c.S5;                 // [Px4-store-phase] sanity
            // AllocEntity_rare gets the same range on every pass, 0x8006A958 to 0x8006C0D8 (start
            // + 0x1780).
            c.A1 = c.S5 + 0x00001780u;   // [Px4-store-phase] ADDIU
            // RA is set to the return address the call leaves behind.
            c.RA = 0x801ADFF8u;          // [Px4-store-phase] LUI
            AllocEntity_rare(c, m);
            c.A0 = c.V0;                 // [Px4-store-phase] sanity
            // A zero result skips setup for this pass, but the index and x still advance, so later
            // entities keep their spacing.
            if (c.A0 == 0u) { goto L0; } // [Px4-store-phase] BEQ
            c.V0 = 0x00000014u;          // [Px4-store-phase] LI
            p.WriteU16(c.A0 + 0x26, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = 0x801B0000u;          // [Px4-store-phase] LUI
            c.V0 = c.V0 - 0x1E70u;       // [Px4-store-phase] ADDIU
            p.WriteU32(c.A0 + 0x28, c.V0); // [Px4-store-phase] STW
            c.V0 = c.S7 & 0xFF;          // [Px4-store-phase] ANDI
            p.WriteU16(c.A0 + 0x30, (ushort)c.V0); // [Px4-store-phase] STH
            // +0x94 = base + index, and the same sum selects a halfword from 0x80181438 for +0x1A
            // and +0x1C. Base 3 with index 1 reads 0x80181440.
            c.V0 = c.S2 + c.S0;          // [Px4-store-phase] sanity
            p.WriteU8(c.A0 + 0x94, (byte)c.V0); // [Px4-store-phase] STB
            c.V0 = c.S2 + c.S0;          // [Px4-store-phase] sanity
            c.V0 = c.V0 << 1;            // [Px4-store-phase] SLLI
            p.WriteU16(c.A0 + 0x2, (ushort)c.S1); // [Px4-store-phase] STH
            p.WriteU16(c.A0 + 0x6, (ushort)c.FP); // [Px4-store-phase] STH
            c.At = 0x80180000u;          // [Px4-store-phase] LUI
            c.At = c.At + c.V0;          // [Px4-store-phase] sanity
            c.V1 = p.ReadU16(c.At + 0x1438); // [Px4-store-phase] LDST
            c.V0 = 0x00000003u;          // [Px4-store-phase] LI
            p.WriteU8(c.A0 + 0x19, (byte)c.V0); // [Px4-store-phase] STB
            p.WriteU16(c.A0 + 0x1A, (ushort)c.V1); // [Px4-store-phase] STH
            p.WriteU16(c.A0 + 0x1C, (ushort)c.V1); // [Px4-store-phase] STH
            c.V0 = p.ReadU16(c.S3 + 0x00000024); // [Px4-store-phase] LDST
            c.V0 = c.V0 + 1;             // [Px4-store-phase] ADDIU
            p.WriteU16(c.A0 + 0x24, (ushort)c.V0); // [Px4-store-phase] STH
        L0:                           // [Px4-store-phase] sanity
            c.S0 = c.S0 + 1;             // [Px4-store-phase] ADDIU
            c.V0 = c.S4 & 0xFF;          // [Px4-store-phase] ANDI
            c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u; // [Px4-store-phase] SLTI
            if (c.V0 == 0u) { goto L_J4050; } // [Px4-store-phase] BGTZL
            // x advances by the step on each pass. Start 100, step 8 and count 3 place entities at
            // 100, 108 and 116.
            c.S1 = c.S1 + c.S6;          // [Px4-store-phase] ADDU
            goto L1;                  // [Px4-store-phase] loop back
        L_J4050:                      // [Px4-store-phase] loop exit
            c.S1 = c.S1 + c.S6;          // [Px4-store-phase] ADDU
        L2:                           // [Px4-store-phase] sanity
            c.RA = p.ReadU32(c.SP + 0x3Cu); // [Px4-store-phase] LDST
            c.FP = p.ReadU32(c.SP + 0x38u); // [Px4-store-phase] LDST
            c.S7 = p.ReadU32(c.SP + 0x34u); // [Px4-store-phase] LDST
            c.S6 = p.ReadU32(c.SP + 0x30u); // [Px4-store-phase] LDST
            c.S5 = p.ReadU32(c.SP + 0x2Cu); // [Px4-store-phase] LDST
            c.S4 = p.ReadU32(c.SP + 0x28u); // [Px4-store-phase] LDST
            c.S3 = p.ReadU32(c.SP + 0x24u); // [Px4-store-phase] LDST
            c.S2 = p.ReadU32(c.SP + 0x20u); // [Px4-store-phase] LDST
            c.S1 = p.ReadU32(c.SP + 0x1Cu); // [Px4-store-phase] LDST
            c.S0 = p.ReadU32(c.SP + 0x18u); // [Px4-store-phase] LDST
            c.SP = c.SP + 0x40u;         // [Px4-store-phase] frame close
        }

        /// <summary>
        /// Spawns A1 &amp; 0xFF grey puffs. A3 is added to the source x and the caller's SP+0x10 to
        /// its y. The caller's SP+0x18, as a signed 16-bit value, is the x step between puffs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuffSpawner_rare(CpuContext c, IMemory m){
            var p = (PSMemory)m;
            c.SP -= 0x38u;               // [Px4-store-phase] frame 0x38
            // The frame is 0x38, so the caller's SP+0x10 and SP+0x18 are read at SP+0x48 and
            // SP+0x50.
            c.V1 = p.ReadU32(c.SP + 0x48u); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x20u, c.S2); // [Px4-store-phase] LDST
            c.S2 = c.A0;                 // [Px4-store-phase] sanity
            p.WriteU32(c.SP + 0x18u, c.S0); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x34u, c.RA); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x30u, c.S6); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x2Cu, c.S5); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x28u, c.S4); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x24u, c.S3); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x1Cu, c.S1); // [Px4-store-phase] LDST
            c.V0 = p.ReadU16(c.S2 + 0x00000006); // [Px4-store-phase] LDST
            c.S3 = c.A1;                 // [Px4-store-phase] sanity
            c.S6 = c.V0 + c.V1;          // [Px4-store-phase] sanity
            c.V0 = p.ReadU16(c.S2 + 0x00000002); // [Px4-store-phase] LDST
            c.V1 = p.ReadU32(c.SP + 0x50u); // [Px4-store-phase] LDST
            c.A0 = c.V0 + c.A3;          // [Px4-store-phase] sanity
            c.V0 = c.S3 & 0xFF;          // [Px4-store-phase] ANDI
            if ((int)c.V0 <= 0) { goto L2; } // [Px4-store-phase] BLEZ
            // S0 is zeroed only after the count check, and the skip path restores S0 without
            // reading it.
            c.S0 = 0x00000000u;          // [Px4-store-phase] sanity
            c.S4 = 0x80070000u;          // [Px4-store-phase] LUI
            c.S4 = c.S4 - 0x56A8u;       // [Px4-store-phase] ADDIU
            c.V0 = c.V1 << 16;           // [Px4-store-phase] SLLI
            c.S5 = (uint)((int)c.V0 >> 16); // [Px4-store-phase] SRAI
            c.S1 = c.A0;                 // [Px4-store-phase] sanity
        L1:                           // [Px4-store-phase] loop top
            Interrupts.Poll(c, m);       // [Px4-store-phase] sanity
            c.A0 = c.S4;                 // [Px4-store-phase] sanity
            c.A1 = c.S4 + 0x00001780u;   // [Px4-store-phase] ADDIU
            c.RA = 0x801AE118u;          // [Px4-store-phase] LUI
            AllocEntity_rare(c, m);
            c.V1 = c.V0;                 // [Px4-store-phase] sanity
            if (c.V1 == 0u) { goto L0; } // [Px4-store-phase] BEQ
            c.V0 = 0x00000015u;          // [Px4-store-phase] LI
            p.WriteU16(c.V1 + 0x26, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = 0x801B0000u;          // [Px4-store-phase] LUI
            c.V0 = c.V0 - 0x1D80u;       // [Px4-store-phase] ADDIU
            p.WriteU32(c.V1 + 0x28, c.V0); // [Px4-store-phase] STW
            p.WriteU16(c.V1 + 0x2, (ushort)c.S1); // [Px4-store-phase] STH
            p.WriteU16(c.V1 + 0x6, (ushort)c.S6); // [Px4-store-phase] STH
            // +0x30 gets the loop index 0, 1, 2 and so on, which EntityGreyPuff_rare uses to pick
            // its table entries.
            p.WriteU16(c.V1 + 0x30, (ushort)c.S0); // [Px4-store-phase] STH
            c.V0 = p.ReadU16(c.S2 + 0x00000024); // [Px4-store-phase] LDST
            c.V0 = c.V0 + 1;             // [Px4-store-phase] ADDIU
            p.WriteU16(c.V1 + 0x24, (ushort)c.V0); // [Px4-store-phase] STH
        L0:                           // [Px4-store-phase] sanity
            c.S0 = c.S0 + 1;             // [Px4-store-phase] ADDIU
            c.V0 = c.S3 & 0xFF;          // [Px4-store-phase] ANDI
            c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u; // [Px4-store-phase] SLTI
            if (c.V0 == 0u) { goto L_J4052; } // [Px4-store-phase] BGTZL
            c.S1 = c.S1 + c.S5;          // [Px4-store-phase] ADDU
            goto L1;                  // [Px4-store-phase] loop back
        L_J4052:                      // [Px4-store-phase] loop exit
            c.S1 = c.S1 + c.S5;          // [Px4-store-phase] ADDU
        L2:                           // [Px4-store-phase] sanity
            c.RA = p.ReadU32(c.SP + 0x34u); // [Px4-store-phase] LDST
            c.S6 = p.ReadU32(c.SP + 0x30u); // [Px4-store-phase] LDST
            c.S5 = p.ReadU32(c.SP + 0x2Cu); // [Px4-store-phase] LDST
            c.S4 = p.ReadU32(c.SP + 0x28u); // [Px4-store-phase] LDST
            c.S3 = p.ReadU32(c.SP + 0x24u); // [Px4-store-phase] LDST
            c.S2 = p.ReadU32(c.SP + 0x20u); // [Px4-store-phase] LDST
            c.S1 = p.ReadU32(c.SP + 0x1Cu); // [Px4-store-phase] LDST
            c.S0 = p.ReadU32(c.SP + 0x18u); // [Px4-store-phase] LDST
            c.SP = c.SP + 0x38u;         // [Px4-store-phase] frame close
        }

        /// <summary>
        /// Per-call update for one explosion. Step +0x2C at 0 sets it up and moves it to 1. Later
        /// calls move it and count calls in +0x52 until the limit for its +0x30 value is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariants_rare(CpuContext c, IMemory m){
            var p = (PSMemory)m;
            c.SP -= 0x18u;               // [Px4-store-phase] frame 0x18
            c.A2 = c.A0;                 // [Px4-store-phase] sanity
            p.WriteU32(c.SP + 0x10u, c.RA); // [Px4-store-phase] LDST
            c.V0 = p.ReadU16(c.A2 + 0x2C); // [Px4-store-phase] LDST
            if (c.V0 != 0u) { goto L1; } // [Px4-store-phase] BNE
            c.A0 = 0x0C000000u;          // [Px4-store-phase] LUI
            c.A0 = c.A0 | 0x2000u;       // [Px4-store-phase] ORI
            // +0x94 indexes a word table at 0x80181470, 4 bytes per entry, and the word becomes
            // the amount subtracted from +0x04 on each call. A +0x94 of 3 reads 0x8018147C.
            c.V0 = p.ReadU8(c.A2 + 0x94); // [Px4-store-phase] LDST
            c.V1 = p.ReadU16(c.A2 + 0x2C); // [Px4-store-phase] LDST
            c.V0 = c.V0 << 2;            // [Px4-store-phase] SLLI
            c.At = 0x80180000u;          // [Px4-store-phase] LUI
            c.At = c.At + c.V0;          // [Px4-store-phase] sanity
            c.A1 = p.ReadU32(c.At + 0x1470); // [Px4-store-phase] LDST
            c.V1 = c.V1 + 1;             // [Px4-store-phase] ADDIU
            p.WriteU32(c.A2 + 0x34, c.A0); // [Px4-store-phase] STW
            c.A0 = p.ReadU16(c.A2 + 0x30); // [Px4-store-phase] LDST
            c.V0 = 0x00008195u;          // [Px4-store-phase] LI
            p.WriteU16(c.A2 + 0x16, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = 0x00000002u;          // [Px4-store-phase] LI
            p.WriteU16(c.A2 + 0x54, (ushort)c.V0); // [Px4-store-phase] STH
            p.WriteU32(c.A2 + 0x0C, c.A1); // [Px4-store-phase] STW
            c.At = 0x80180000u;          // [Px4-store-phase] LUI
            c.At = c.At + c.A0;          // [Px4-store-phase] sanity
            // +0x30 indexes a byte table at 0x80181488 with no scaling.
            c.A0 = p.ReadU8(c.At + 0x1488); // [Px4-store-phase] LDST
            c.V0 = 0x00000010u;          // [Px4-store-phase] LI
            p.WriteU8(c.A2 + 0x18, (byte)c.V0); // [Px4-store-phase] STB
            p.WriteU16(c.A2 + 0x2C, (ushort)c.V1); // [Px4-store-phase] STH
            p.WriteU16(c.A2 + 0x56, (ushort)c.A0); // [Px4-store-phase] STH
            goto L0;                  // [Px4-store-phase] direct jump
        L1:                           // [Px4-store-phase] sanity
            c.V0 = p.ReadU16(c.A2 + 0x52); // [Px4-store-phase] LDST
            c.A0 = p.ReadU32(c.A2 + 0x0C); // [Px4-store-phase] LDST
            c.V0 = c.V0 + 1;             // [Px4-store-phase] ADDIU
            p.WriteU16(c.A2 + 0x52, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = p.ReadU32(c.A2 + 0x04); // [Px4-store-phase] LDST
            c.V1 = p.ReadU16(c.A2 + 0x52); // [Px4-store-phase] LDST
            c.V0 = c.V0 - c.A0;          // [Px4-store-phase] SUBU
            // +0x56 advances only when the new count is even, so it changes every second call.
            c.V1 = c.V1 & 0x1;           // [Px4-store-phase] ANDI
            p.WriteU32(c.A2 + 0x04, c.V0); // [Px4-store-phase] STW
            if (c.V1 != 0u) { goto L_R2; } // [Px4-store-phase] BNE
            c.V0 = p.ReadU16(c.A2 + 0x56); // [Px4-store-phase] LDST
            c.V0 = c.V0 + 1;             // [Px4-store-phase] ADDIU
            p.WriteU16(c.A2 + 0x56, (ushort)c.V0); // [Px4-store-phase] STH
        L_R2:                         // [Px4-store-phase] sanity
            c.V0 = p.ReadU16(c.A2 + 0x30); // [Px4-store-phase] LDST
            // The count is sign-extended, but the limit read from 0x8018148C + (+0x30)*2 is not. A
            // limit of 10 first calls 0x801A9F58 at count 11, and again on every later call that
            // still reaches here.
            c.V1 = (uint)(short)p.ReadU16(c.A2 + 0x52); // [Px4-store-phase] LHU
            c.V0 = c.V0 << 1;            // [Px4-store-phase] SLLI
            c.At = 0x80180000u;          // [Px4-store-phase] LUI
            c.At = c.At + c.V0;          // [Px4-store-phase] sanity
            c.V0 = p.ReadU16(c.At + 0x148C); // [Px4-store-phase] LDST
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u; // [Px4-store-phase] SLTI
            if (c.V0 == 0u) { goto L_R3; } // [Px4-store-phase] BEQ
            c.A0 = c.A2;                 // [Px4-store-phase] sanity
            c.RA = 0x801AE270u;          // [Px4-store-phase] LUI
            Dispatcher.Call(c, m, 0x801A9F58u);
        L_R3:                         // [Px4-store-phase] sanity
        L0:                           // [Px4-store-phase] sanity
            c.RA = p.ReadU32(c.SP + 0x10u); // [Px4-store-phase] LDST
            c.SP = c.SP + 0x18u;         // [Px4-store-phase] frame close
        }

        /// <summary>
        /// Same shape as EntityExplosionVariants_rare, but with 5 at +0x54, +0x56 starting at 1,
        /// and a fixed end once the count in +0x52 reaches 37.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuff_rare(CpuContext c, IMemory m){
            var p = (PSMemory)m;
            c.SP -= 0x18u;               // [Px4-store-phase] frame 0x18
            c.A1 = c.A0;                 // [Px4-store-phase] sanity
            p.WriteU32(c.SP + 0x10u, c.RA); // [Px4-store-phase] LDST
            c.V0 = p.ReadU16(c.A1 + 0x2C); // [Px4-store-phase] LDST
            if (c.V0 != 0u) { goto L1; } // [Px4-store-phase] BNE
            c.V0 = 0x0C000000u;          // [Px4-store-phase] LUI
            c.V0 = c.V0 | 0x2000u;       // [Px4-store-phase] ORI
            p.WriteU32(c.A1 + 0x34, c.V0); // [Px4-store-phase] STW
            c.V0 = 0x00008195u;          // [Px4-store-phase] LI
            p.WriteU16(c.A1 + 0x16, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = 0x00000005u;          // [Px4-store-phase] LI
            p.WriteU16(c.A1 + 0x54, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = 0x00000001u;          // [Px4-store-phase] LI
            p.WriteU16(c.A1 + 0x56, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = 0x00000010u;          // [Px4-store-phase] LI
            p.WriteU8(c.A1 + 0x18, (byte)c.V0); // [Px4-store-phase] STB
            c.V0 = p.ReadU16(c.A1 + 0x30); // [Px4-store-phase] LDST
            c.V1 = 0x00000003u;          // [Px4-store-phase] LI
            p.WriteU8(c.A1 + 0x19, (byte)c.V1); // [Px4-store-phase] STB
            // +0x30 picks a halfword from 0x80181448 for +0x1A/+0x1C and a word from 0x80181458
            // for +0x0C. Index 1 reads 0x8018144A and 0x8018145C.
            c.V1 = p.ReadU16(c.A1 + 0x30); // [Px4-store-phase] LDST
            c.V0 = c.V0 << 1;            // [Px4-store-phase] SLLI
            c.At = 0x80180000u;          // [Px4-store-phase] LUI
            c.At = c.At + c.V0;          // [Px4-store-phase] sanity
            c.V0 = p.ReadU16(c.At + 0x1448); // [Px4-store-phase] LDST
            c.V1 = c.V1 << 2;            // [Px4-store-phase] SLLI
            p.WriteU16(c.A1 + 0x1A, (ushort)c.V0); // [Px4-store-phase] STH
            p.WriteU16(c.A1 + 0x1C, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = p.ReadU16(c.A1 + 0x2C); // [Px4-store-phase] LDST
            c.At = 0x80180000u;          // [Px4-store-phase] LUI
            c.At = c.At + c.V1;          // [Px4-store-phase] sanity
            c.V1 = p.ReadU32(c.At + 0x1458); // [Px4-store-phase] LDST
            c.V0 = c.V0 + 1;             // [Px4-store-phase] ADDIU
            p.WriteU16(c.A1 + 0x2C, (ushort)c.V0); // [Px4-store-phase] STH
            p.WriteU32(c.A1 + 0x0C, c.V1); // [Px4-store-phase] STW
            goto L0;                  // [Px4-store-phase] direct jump
        L1:                           // [Px4-store-phase] sanity
            c.V0 = p.ReadU16(c.A1 + 0x52); // [Px4-store-phase] LDST
            c.A0 = p.ReadU32(c.A1 + 0x0C); // [Px4-store-phase] LDST
            c.V0 = c.V0 + 1;             // [Px4-store-phase] ADDIU
            p.WriteU16(c.A1 + 0x52, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = p.ReadU32(c.A1 + 0x04); // [Px4-store-phase] LDST
            c.V1 = p.ReadU16(c.A1 + 0x52); // [Px4-store-phase] LDST
            c.V0 = c.V0 - c.A0;          // [Px4-store-phase] SUBU
            c.V1 = c.V1 & 0x1;           // [Px4-store-phase] ANDI
            p.WriteU32(c.A1 + 0x04, c.V0); // [Px4-store-phase] STW
            if (c.V1 != 0u) { goto L_R8; } // [Px4-store-phase] BNE
            c.V0 = p.ReadU16(c.A1 + 0x56); // [Px4-store-phase] LDST
            c.V0 = c.V0 + 1;             // [Px4-store-phase] ADDIU
            p.WriteU16(c.A1 + 0x56, (ushort)c.V0); // [Px4-store-phase] STH
        L_R8:                         // [Px4-store-phase] sanity
            c.V0 = (uint)(short)p.ReadU16(c.A1 + 0x52); // [Px4-store-phase] LHU
            // Calls 0x801A9F58 when the count is 37 or more, so the 37th update after setup is the
            // first to do so.
            c.V0 = ((int)c.V0 < 37) ? 1u : 0u; // [Px4-store-phase] SLTI
            if (c.V0 != 0u) { goto L_R9; } // [Px4-store-phase] BNE
            c.A0 = c.A1;                 // [Px4-store-phase] sanity
            c.RA = 0x801AE364u;          // [Px4-store-phase] LUI
            Dispatcher.Call(c, m, 0x801A9F58u);
        L_R9:                         // [Px4-store-phase] sanity
        L0:                           // [Px4-store-phase] sanity
            c.RA = p.ReadU32(c.SP + 0x10u); // [Px4-store-phase] LDST
            c.SP = c.SP + 0x18u;         // [Px4-store-phase] frame close
        }

        /// <summary>
        /// Runs by the step at +0x2C. Step 0 sets up the entity and its chain of records, step 1
        /// updates them, and any other value returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityOlroxDrool_rare(CpuContext c, IMemory m){
            var p = (PSMemory)m;
            c.SP -= 0x38u;               // [Px4-store-phase] frame 0x38
            p.WriteU32(c.SP + 0x2C, c.S1); // [Px4-store-phase] LDST
            c.S1 = c.A0;                 // [Px4-store-phase] sanity
            p.WriteU32(c.SP + 0x30, c.RA); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x28, c.S0); // [Px4-store-phase] LDST
            c.V1 = p.ReadU16(c.S1 + 0x2C); // [Px4-store-phase] LDST
            c.V0 = 0x00000001u;          // [Px4-store-phase] LI
            if (c.V1 == 0u) { goto L_R8; } // [Px4-store-phase] BEQ
            if (c.V1 != c.V0) { goto L_R11; } // [Px4-store-phase] BNE
            goto L0;                  // [Px4-store-phase] direct jump
        L_R8:                         // [Px4-store-phase] sanity
            c.A0 = 0x80180000u;          // [Px4-store-phase] LUI
            c.A0 = c.A0 + 0x00000724;    // [Px4-store-phase] ADDIU
            c.RA = 0x801AE3B8u;          // [Px4-store-phase] LUI
            InitializeEntity_rare(c, m);
            c.A0 = 0x00000002u;          // [Px4-store-phase] LI
            c.V0 = 0x80040000u;          // [Px4-store-phase] LUI
            c.V0 = p.ReadU32(c.V0 - 0x3848); // [Px4-store-phase] LDST
            c.A1 = 0x00000001u;          // [Px4-store-phase] LI
            c.RA = 0x801AE3D0u;          // [Px4-store-phase] LUI
            // Indirect call through the word at 0x8003C7B8 with A0 = 2 and A1 = 1. Only the low 16
            // bits of the result are used, sign-extended.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;           // [Px4-store-phase] SLLI
            c.A0 = (uint)((int)c.V0 >> 16); // [Px4-store-phase] SRAI
            c.V0 = 0xFFFFFFFFu;          // [Px4-store-phase] LI
            // A result of -1 returns before +0x64, +0x7C and +0x34 are written.
            if (c.A0 == c.V0) { c.V0 = c.A0 << 1; goto L_R11; } // [Px4-store-phase] BEQ
            // V0 = A0 * 52 by shifts and adds: ((A0*2 + A0)*4 + A0)*4. Index 2 gives 104, so the
            // first record is at 0x80076FEC + 104 = 0x80077054.
            c.V0 = c.A0 << 1;            // [Px4-store-phase] SLLI
            c.V0 = c.V0 + c.A0;          // [Px4-store-phase] ADDU
            c.V0 = c.V0 << 2;            // [Px4-store-phase] SLLI
            c.V0 = c.V0 + c.A0;          // [Px4-store-phase] ADDU
            c.V0 = c.V0 << 2;            // [Px4-store-phase] SLLI
            c.V1 = 0x80070000u;          // [Px4-store-phase] LUI
            c.V1 = c.V1 + 0x6FECu;       // [Px4-store-phase] ADDIU
            c.S0 = c.V0 + c.V1;          // [Px4-store-phase] ADDU
            c.V0 = p.ReadU32(c.S1 + 0x34); // [Px4-store-phase] LDST
            c.V1 = 0x00800000u;          // [Px4-store-phase] LUI
            // +0x64 keeps the index for the call that ends the effect, and +0x7C keeps the first
            // record for the update step.
            p.WriteU32(c.S1 + 0x64, c.A0); // [Px4-store-phase] STW
            p.WriteU16(c.S1 + 0x3C, (ushort)0); // [Px4-store-phase] STH
            p.WriteU32(c.S1 + 0x7C, c.S0); // [Px4-store-phase] STW
            c.V0 = c.V0 | c.V1;          // [Px4-store-phase] OR
            p.WriteU32(c.S1 + 0x34, c.V0); // [Px4-store-phase] STW
            if (c.S0 == 0u) { goto L_R11; } // [Px4-store-phase] BEQ
            c.A0 = 0x00000040u;          // [Px4-store-phase] LI
            c.A2 = 0x000000FFu;          // [Px4-store-phase] LI
            c.A1 = 0x00000010u;          // [Px4-store-phase] LI
        // Walks the records through the link word at +0x00 until it is zero. Each record gets the
        // entity x and y twice, at +0x08/+0x0A and at +0x14/+0x16.
        L1:                           // [Px4-store-phase] sanity
            Interrupts.Poll(c, m);       // [Px4-store-phase] sanity
            c.V0 = p.ReadU16(c.S1 + 0x00000002); // [Px4-store-phase] LDST
            p.WriteU16(c.S0 + 0x14, (ushort)c.V0); // [Px4-store-phase] STH
            p.WriteU16(c.S0 + 0x8, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = p.ReadU16(c.S1 + 0x00000006); // [Px4-store-phase] LDST
            p.WriteU8(c.S0 + 0x4, (byte)c.A0); // [Px4-store-phase] STB
            p.WriteU8(c.S0 + 0x10, (byte)0); // [Px4-store-phase] STB
            p.WriteU8(c.S0 + 0x5, (byte)c.A0); // [Px4-store-phase] STB
            p.WriteU8(c.S0 + 0x11, (byte)0); // [Px4-store-phase] STB
            p.WriteU8(c.S0 + 0x6, (byte)c.A2); // [Px4-store-phase] STB
            p.WriteU8(c.S0 + 0x12, (byte)c.A1); // [Px4-store-phase] STB
            p.WriteU16(c.S0 + 0x16, (ushort)c.V0); // [Px4-store-phase] STH
            p.WriteU16(c.S0 + 0xA, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = p.ReadU16(c.S0 + 0x32); // [Px4-store-phase] LDST
            c.V1 = p.ReadU16(c.S1 + 0x00000024); // [Px4-store-phase] LDST
            c.V0 = c.V0 | 0x37;          // [Px4-store-phase] ORI
            c.V1 = c.V1 + 1;             // [Px4-store-phase] ADDIU
            p.WriteU16(c.S0 + 0x32, (ushort)c.V0); // [Px4-store-phase] STH
            p.WriteU16(c.S0 + 0x26, (ushort)c.V1); // [Px4-store-phase] STH
            // The link is read only after every write to the current record.
            c.S0 = p.ReadU32(c.S0 + 0x00000000); // [Px4-store-phase] LDST
            if (c.S0 != 0u) { goto L1; } // [Px4-store-phase] BNE
            goto L_R11;               // [Px4-store-phase] direct jump
        L0:                           // [Px4-store-phase] sanity
            c.S0 = p.ReadU32(c.S1 + 0x7C); // [Px4-store-phase] LDST
            c.A0 = 0x80180000u;          // [Px4-store-phase] LUI
            c.A0 = c.A0 + 0x1494;        // [Px4-store-phase] ADDIU
            c.A1 = 0x00000000u;          // [Px4-store-phase] LI
            c.RA = 0x801AE4A4u;          // [Px4-store-phase] LUI
            // Call with A0 = 0x80181494 and A1 = 0. Only the low byte of the result picks the
            // branch.
            Dispatcher.Call(c, m, 0x801ADD78u);
            c.V0 = c.V0 & 0xFF;          // [Px4-store-phase] ANDI
            if (c.V0 == 0u) { goto L_R12; } // [Px4-store-phase] BEQ
            // A nonzero result moves +0x16 of the first record by 2 and leaves the entity's own
            // motion alone.
            c.V0 = p.ReadU16(c.S0 + 0x00000016); // [Px4-store-phase] LDST
            c.V0 = c.V0 + 2;             // [Px4-store-phase] ADDIU
            p.WriteU16(c.S0 + 0x16, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = p.ReadU16(c.S1 + 0x0000002E); // [Px4-store-phase] LDST
            c.A0 = c.S1;                 // [Px4-store-phase] sanity
            // +0x2E gates a single spawn. It is set to 1 right after the spawn, and this code
            // never clears it.
            if (c.V0 != 0u) { goto L_R13; } // [Px4-store-phase] BNE
            c.A1 = 0x00000001u;          // [Px4-store-phase] LI
            c.V0 = 0x00000003u;          // [Px4-store-phase] LI
            c.A2 = 0x00000002u;          // [Px4-store-phase] LI
            c.A3 = 0x00000000u;          // [Px4-store-phase] LI
            // Stack arguments sit at 0x10-0x18 of this frame, and the spawner's 0x40 frame makes
            // them its SP+0x50, +0x54 and +0x58. They give a y offset of 0, a +0x94 base of 3 and
            // an x step of 0. The registers give a count of 1, a +0x30 value of 2 and an x offset
            // of 0.
            p.WriteU32(c.SP + 0x10, 0x00000000u); // [Px4-store-phase] STW
            p.WriteU32(c.SP + 0x14, c.V0); // [Px4-store-phase] STW
            p.WriteU32(c.SP + 0x18, 0x00000000u); // [Px4-store-phase] STW
            c.RA = 0x801AE4F0u;          // [Px4-store-phase] LUI
            EntityExplosionVariantsSpawner_rare(c, m);
            c.V0 = 0x00000001u;          // [Px4-store-phase] LI
            p.WriteU16(c.S1 + 0x0000002E, (ushort)c.V0); // [Px4-store-phase] STH
            goto L_R13;               // [Px4-store-phase] direct jump
        L_R12:                        // [Px4-store-phase] sanity
            c.V0 = p.ReadU32(c.S1 + 0x0C); // [Px4-store-phase] LDST
            c.V1 = p.ReadU32(c.S1 + 0x04); // [Px4-store-phase] LDST
            c.V0 = c.V0 + 0x00000400;    // [Px4-store-phase] ADDIU
            c.V1 = c.V1 + c.V0;          // [Px4-store-phase] ADDU
            p.WriteU32(c.S1 + 0x0C, c.V0); // [Px4-store-phase] STW
            p.WriteU32(c.S1 + 0x04, c.V1); // [Px4-store-phase] STW
            // +0x0A still holds the entity y from the previous call here. It is refreshed from the
            // entity below, after this cap.
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 0xA); // [Px4-store-phase] LHU
            c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x16); // [Px4-store-phase] LHU
            c.A0 = c.V0;                 // [Px4-store-phase] sanity
            c.V0 = c.V0 - c.V1;          // [Px4-store-phase] SUBU
            // When +0x0A minus +0x16 is 9 or more, +0x16 is pulled to +0x0A - 8, so the gap stays
            // at most 8. Values 100 and 90 give 92, while 100 and 92 are left alone.
            c.V0 = ((int)c.V0 < 9) ? 1u : 0u; // [Px4-store-phase] SLTI
            if (c.V0 != 0u) { goto L_R14; } // [Px4-store-phase] BNE
            c.V0 = c.A0 - 0x00000008;    // [Px4-store-phase] ADDIU
            p.WriteU16(c.S0 + 0x16, (ushort)c.V0); // [Px4-store-phase] STH
            goto L_R15;               // [Px4-store-phase] direct jump
        L_R14:                        // [Px4-store-phase] sanity
            c.V0 = c.A0 - 0x00000008;    // [Px4-store-phase] ADDIU
        L_R15:                        // [Px4-store-phase] sanity
        L_R13:                        // [Px4-store-phase] sanity
            c.V0 = p.ReadU16(c.S1 + 0x00000002); // [Px4-store-phase] LDST
            c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x16); // [Px4-store-phase] LHU
            p.WriteU16(c.S0 + 0x8, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = p.ReadU16(c.S1 + 0x00000002); // [Px4-store-phase] LDST
            p.WriteU16(c.S0 + 0x14, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = p.ReadU16(c.S1 + 0x00000006); // [Px4-store-phase] LDST
            p.WriteU16(c.S0 + 0xA, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = c.V0 << 16;           // [Px4-store-phase] SLLI
            c.V0 = (uint)((int)c.V0 >> 16); // [Px4-store-phase] SRAI
            // Once the entity y, signed, is less than +0x16, the call through the word at
            // 0x8003C7B4 gets the index saved in +0x64, and then 0x801A9F58 runs with the entity.
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u; // [Px4-store-phase] SLTI
            if (c.V0 == 0u) { goto L2; } // [Px4-store-phase] BEQ
            c.A0 = p.ReadU32(c.S1 + 0x64); // [Px4-store-phase] LDST
            c.V0 = 0x80040000u;          // [Px4-store-phase] LUI
            c.V0 = p.ReadU32(c.V0 - 0x384C); // [Px4-store-phase] LDST
            c.RA = 0x801AE584u;          // [Px4-store-phase] LUI
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;                 // [Px4-store-phase] sanity
            c.RA = 0x801AE58Cu;          // [Px4-store-phase] LUI
            Dispatcher.Call(c, m, 0x801A9F58u);
        L2:                           // [Px4-store-phase] sanity
        L_R11:                        // [Px4-store-phase] sanity
            c.RA = p.ReadU32(c.SP + 0x30); // [Px4-store-phase] LDST
            c.S1 = p.ReadU32(c.SP + 0x2C); // [Px4-store-phase] LDST
            c.S0 = p.ReadU32(c.SP + 0x28); // [Px4-store-phase] LDST
            c.SP = c.SP + 0x38;          // [Px4-store-phase] frame close
        }

        /// <summary>
        /// Moves the object held in the global pointer word by its velocity and, unless it is
        /// rising, checks for ground at its position plus the offsets at A0. Returns 1 in V0 only
        /// on a hit with a weak bounce, otherwise 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc5_rare(CpuContext c, IMemory m){
            var p = (PSMemory)m;
            c.SP -= 0x40u;               // [Px4-store-phase] frame 0x40
            p.WriteU32(c.SP + 0x38u, c.S0); // [Px4-store-phase] LDST
            p.WriteU32(c.SP + 0x3Cu, c.RA); // [Px4-store-phase] LDST
            // A0 is kept in S0 because it is needed after the call below.
            c.S0 = c.A0;                 // [Px4-store-phase] sanity
            c.RA = 0x801AE5B8u;          // [Px4-store-phase] LUI
            Dispatcher.Call(c, m, 0x801AA33Cu);
            c.A1 = 0x80070000u;          // [Px4-store-phase] LUI
            c.A1 = p.ReadU32(c.A1 - 0x3C48); // [Px4-store-phase] LDST
            // +0x08 and +0x0C are added to +0x00 and +0x04 on every call, before any floor test.
            c.V0 = p.ReadU32(c.A1 + 0x0); // [Px4-store-phase] LDST
            c.V1 = p.ReadU32(c.A1 + 0x8); // [Px4-store-phase] LDST
            c.V0 = c.V0 + c.V1;          // [Px4-store-phase] ADDU
            p.WriteU32(c.A1 + 0x0, c.V0); // [Px4-store-phase] STW
            c.V0 = p.ReadU32(c.A1 + 0x4); // [Px4-store-phase] LDST
            c.V1 = p.ReadU32(c.A1 + 0xC); // [Px4-store-phase] LDST
            c.A0 = p.ReadU32(c.A1 + 0xC); // [Px4-store-phase] LDST
            c.V0 = c.V0 + c.V1;          // [Px4-store-phase] ADDU
            p.WriteU32(c.A1 + 0x4, c.V0); // [Px4-store-phase] STW
            // Position has already moved by the velocity at this point. A negative vertical
            // velocity skips the floor test and returns 0, but zero still tests.
            if ((int)c.A0 < 0) { goto L_R21; } // [Px4-store-phase] BLTZ
            // A2 points at a result buffer inside this frame. Bit 0 of its first word decides
            // whether a hit is handled.
            c.A2 = c.SP + 0x10u;         // [Px4-store-phase] addiu a2, sp, +0x10
            c.A3 = 0x00000000u;          // [Px4-store-phase] LI
            // The query gets the halfwords at +0x02 and +0x06 plus the offsets at +0x00 and +0x02
            // of the struct passed in A0, each sum sign-extended from 16 bits.
            c.A0 = p.ReadU16(c.A1 + 0x2); // [Px4-store-phase] LDST
            c.A1 = p.ReadU16(c.A1 + 0x6); // [Px4-store-phase] LDST
            c.V0 = p.ReadU16(c.S0 + 0x00000000); // [Px4-store-phase] LDST
            c.V1 = p.ReadU16(c.S0 + 0x2); // [Px4-store-phase] LDST
            c.A0 = c.A0 + c.V0;          // [Px4-store-phase] sanity
            c.A1 = c.A1 + c.V1;          // [Px4-store-phase] sanity
            c.A0 = c.A0 << 16;           // [Px4-store-phase] SLLI
            c.A1 = c.A1 << 16;           // [Px4-store-phase] SLLI
            c.A0 = (uint)((int)c.A0 >> 16); // [Px4-store-phase] SRAI
            c.V0 = 0x80040000u;          // [Px4-store-phase] LUI
            c.V0 = p.ReadU32(c.V0 - 0x3844); // [Px4-store-phase] LDST
            c.A1 = (uint)((int)c.A1 >> 16); // [Px4-store-phase] SRAI
            c.RA = 0x801AE630u;          // [Px4-store-phase] LUI
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.SP + 0x10); // [Px4-store-phase] LDST
            c.V0 = c.V0 & 0x1;           // [Px4-store-phase] ANDI
            if (c.V0 == 0u) { goto L_R17; } // [Px4-store-phase] BEQ
            c.V0 = 0x00000000u;          // [Px4-store-phase] LI
            // Argument registers do not survive the call, so the object pointer is read again from
            // the global word.
            c.A0 = 0x80070000u;          // [Px4-store-phase] LUI
            c.A0 = p.ReadU32(c.A0 - 0x3C48); // [Px4-store-phase] LDST
            // The halfword at offset 0x18 of the result buffer filled by the query is added to the
            // whole-unit value at +0x06.
            c.A1 = p.ReadU16(c.SP + 0x28); // [Px4-store-phase] LDST
            c.V0 = p.ReadU16(c.A0 + 0x6); // [Px4-store-phase] LDST
            c.V1 = p.ReadU32(c.A0 + 0xC); // [Px4-store-phase] LDST
            c.V0 = c.V0 + c.A1;          // [Px4-store-phase] ADDU
            // The vertical velocity is negated and halved for the bounce, so a fall speed of
            // 0x30000 becomes -0x18000.
            c.V1 = 0x00000000u - c.V1;   // [Px4-store-phase] SUBU
            p.WriteU16(c.A0 + 0x6, (ushort)c.V0); // [Px4-store-phase] STH
            c.V0 = c.V1 >> 31;           // [Px4-store-phase] SRLI
            c.V1 = c.V1 + c.V0;          // [Px4-store-phase] ADDU
            // Adding the sign bit before the arithmetic shift halves toward zero. -3 becomes -2 >>
            // 1 = -1, where a plain shift would give -2.
            c.V1 = (uint)((int)c.V1 >> 1); // [Px4-store-phase] SRAI
            c.V0 = 0xFFFF0000u;          // [Px4-store-phase] LI
            // Returns 1 only when the bounce is weaker than -0x10000. A fall speed of 0x18000
            // gives -0xC000 and returns 1, while 0x30000 gives -0x18000 and returns 0. Both paths
            // store the new velocity.
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u; // [Px4-store-phase] SLTI
            if (c.V0 != 0u) { goto L_R18; } // [Px4-store-phase] BNE
            p.WriteU32(c.A0 + 0xC, c.V1); // [Px4-store-phase] STW
            goto L_R21;               // [Px4-store-phase] direct jump
        L_R18:                        // [Px4-store-phase] sanity
            p.WriteU32(c.A0 + 0xC, c.V1); // [Px4-store-phase] STW
            c.V0 = 0x00000001u;          // [Px4-store-phase] LI
            goto L0;                  // [Px4-store-phase] direct jump
        L_R17:                        // [Px4-store-phase] direct jump
        L_R21:                        // [Px4-store-phase] sanity
            c.V0 = 0x00000000u;          // [Px4-store-phase] LI
        L0:                           // [Px4-store-phase] sanity
            c.RA = p.ReadU32(c.SP + 0x3Cu); // [Px4-store-phase] LDST
            c.S0 = p.ReadU32(c.SP + 0x38u); // [Px4-store-phase] LDST
            c.SP = c.SP + 0x40u;         // [Px4-store-phase] frame close
        }
    }
}
