/*
 * Drives entity behaviour routines on a CpuContext register set and a PSMemory view of memory.
 * Each method saves the registers it uses in a frame on the emulated stack and restores them at
 * its single exit label. RNZ1_EntityBreakableDebris takes an entity pointer in A0 and sets it up
 * once. On each call it then adds 8192 to the word at +0xc and keeps a linked 52-byte record in
 * step with the entity. When an indirect query sets bit 0 of its stack output, it spawns one
 * entity and destroys itself. RNZ1_CreateExplosionPuff spawns up to six entities and fills the
 * +0x84, +0x88 and +0x89 fields that RNZ1_EntityExplosionPuffOpaque reads in one of its handlers;
 * that method picks a handler through an address table indexed by +0x2c.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;



namespace Recompiled
{
    public static partial class SoTN_rnz1
    {

// -------------------------

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityBreakableDebris(CpuContext c, IMemory m)
        {
            // A is the same memory object cast to PSMemory, and every access below goes through
            // it; the cast throws if m is some other IMemory implementation.
            PSMemory A = (PSMemory)m;
            // Reserves a 0x48-byte frame. S1, RA and S0 are saved at +0x3c, +0x40 and +0x38 and
            // reloaded only at label _200E5B4, which is the one exit every path reaches.
            c.SP -= 0x48;
            A.WriteU32(c.SP + 0x3c, c.S1);
            // S1 holds the entity pointer for the whole method, because A0 is overwritten before
            // the first call.
            c.S1 = c.A0;
            A.WriteU32(c.SP + 0x40, c.RA);
            A.WriteU32(c.SP + 0x38, c.S0);

            // The halfword at +0x2c selects the work. Value 0 runs setup and then falls into the
            // update block in the same call, 1 runs only the update, and any other value returns
            // at once.
            c.V1 = A.ReadU16(c.S1 + 0x2c); // a0->unk2C
            if (c.V1 == ((uint)0))
            {
                c.V0 = 1;
                goto _200E3A0;
            }

            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto _200E5B4;
            }
            goto _200E5B0;

            _200E3A0:
            c.V0 = A.ReadU16(c.S1 + 0x30); // a0->unk30
            c.V0 = c.V0 & 256;
            if (c.V0 == ((uint)0))
            {
                goto _200E3DC;
            }
            // With bit 8 set, RNZ1_InitializeEntity gets a fixed address and a set of halfwords is
            // written directly. No record is linked and no velocity is set on this path.
            c.A0 = 2149056512;
            c.A0 += 2880;
            c.RA = 0x801A6A68;
            RNZ1_InitializeEntity(c, m);
            c.V0 = 0xFFFF800A;
            A.WriteU16(c.S1 + 0x54, (ushort)c.V0); // unk54 = 0x800A
            c.V0 = 91;
            A.WriteU16(c.S1 + 0x5a, (ushort)c.V0); // unk5A = 91
            c.V0 = 554;
            A.WriteU16(c.S1 + 0x16, (ushort)c.V0); // unk16 = 554
            c.V0 = 21;
            A.WriteU16(c.S1 + 0x56, (ushort)c.V0); // unk56 = 21
            c.V0 = 106;
            A.WriteU16(c.S1 + 0x24, (ushort)c.V0); // unk24 = 106
            c.V0 = 256;
            // Writing 256 leaves +0x2c at a value that is neither 0 nor 1, so every later call
            // returns without running the update.
            A.WriteU16(c.S1 + 0x2c, (ushort)c.V0); // unk2C = 1 << 8
            goto _200E5B4;

            _200E3DC:
            c.A0 = 2149056512;
            c.A0 += 2856;
            c.RA = 0x801A6AAC;
            RNZ1_InitializeEntity(c, m);
            c.A0 = 4;
            c.V0 = A.ReadU32(0x8003C7B8);
            c.A1 = 2;
            c.RA = 0x801A6AC4;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits. A value of -1 jumps straight to destroying
            // the entity, with nothing linked.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffff;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto _200E4A0;
            }
            // The shift-and-add chain forms 2, 3, 12, 13 and then 52 times the index and adds the
            // table base, so index 3 gives base + 156.
            c.V0 = c.A1 << 1;
            c.V0 += c.A1;
            c.V0 = c.V0 << 2;
            c.V0 += c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80086FEC;
            c.S0 = c.V0 + c.V1;
            c.A0 = c.S0;
            c.V0 = A.ReadU32(c.S1 + 0x34); // v0 = s1->unk34
            c.V1 = 0x800000;
            // The index goes to +0x64 and the record pointer to +0x7c. The update block reads
            // +0x7c back, so it must be set before any update runs. Bit 23 (0x800000) is also ORed
            // into the word at +0x34.
            A.WriteU32(c.S1 + 0x64, c.A1); // unk64 = A1
            A.WriteU32(c.S1 + 0x7c, c.S0); // unk7C = S0
            c.V0 = c.V0 | c.V1;
            A.WriteU32(c.S1 + 0x34, c.V0);
            c.RA = 0x801A6B14;
            // RNZ1_UnkPolyFunc2 receives the record pointer in A0, and the writes after it use S0
            // as that same pointer.
            RNZ1_UnkPolyFunc2(c, m);
            c.V0 = 22;
            A.WriteU16(c.S0 + 0x1a, (ushort)c.V0); // S0->unk1A = 22
            c.V0 = 558;
            A.WriteU16(c.S0 + 0xE, (ushort)c.V0); // S0->unkE = 558
            c.V0 = 152;
            A.WriteU8(c.S0 + 0x24, (byte)c.V0); // S0->unk24 = 152
            A.WriteU8(c.S0 + 0xC, (byte)c.V0); // S0->unkC = 152
            c.V0 = 167;
            A.WriteU8(c.S0 + 0x30, (byte)c.V0); // S0->unk30 = 167
            A.WriteU8(c.S0 + 0x18, (byte)c.V0); // S0->unk18 = 167
            // Two bytes are derived from +0x30: v = (+0x30 << 4) - 124 and v + 15, each truncated
            // to 8 bits. For +0x30 = 9 they are 20 and 35; for 0 they are 132 and 147.
            c.V0 = A.ReadU16(c.S1 + 0x30); // v0 = S1->unk30
            c.V0 = c.V0 << 4;
            c.V0 -= 124;
            c.V1 = c.V0 + 15;
            A.WriteU8(c.S0 + 0x19, (byte)c.V1); // S0->unk19 = V1
            A.WriteU8(c.S0 + 0xD, (byte)c.V1); // S0->unkD = V1
            // The record's first word points to a second structure, and that pointer is reloaded
            // before each write. The entity's +2 and +6 halfwords are copied into it at +0x14 and
            // +0xa, the same copy the update block repeats every call.
            c.V1 = A.ReadU32(c.S0);
            A.WriteU8(c.S0 + 0x31, (byte)c.V0); // S0->unk31 = v0
            A.WriteU8(c.S0 + 0x25, (byte)c.V0); // S0->unk25 = v0
            c.V0 = A.ReadU16(c.S1 + 2);
            A.WriteU16(c.V1 + 0x14, (ushort)c.V0);
            c.V1 = A.ReadU32(c.S0); // v1 = S0->unk0
            c.V0 = A.ReadU16(c.S1 + 0x6);
            A.WriteU16(c.V1 + 0xa, (ushort)c.V0);
            c.V0 = A.ReadU32(c.S0); // v0 = S0->unk0
            c.V1 = 0x10;
            A.WriteU16(c.V0 + 0x1c, (ushort)c.V1); // S0->unk0->unk1C = 16
            c.V0 = A.ReadU32(c.S0); // v0 = S0->unk0
            A.WriteU16(c.V0 + 0x1e, (ushort)c.V1); // S0->unk0->unk1E = 16
            c.V1 = A.ReadU32(c.S0); // v1 = S0->unk0
            c.V0 = 0x80;
            A.WriteU8(c.V1 + 0x2a, (byte)c.V0); // S0->unk0->unk2A = 0x80
            // The record also gets +0x32 = 2 and +0x26 from the entity's +0x24.
            c.V1 = A.ReadU16(c.S1 + 0x24); // v1 = S1->unk24
            c.V0 = 2;
            A.WriteU16(c.S0 + 0x32, (ushort)c.V0); // S0->unk32 = 2
            A.WriteU16(c.S0 + 0x26, (ushort)c.V1); // S0->unk26 = S1->unk24
            c.RA = 0x801A6BB8;
            // The first random draw gives ((r & 7) << 12) + 32768, a magnitude from 32768 to 61440
            // in steps of 4096; r & 7 = 5 gives 53248.
            Random_rnz1(c, m);
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 << 12;
            c.S0 = 32768;
            // A nonzero +0x14 stores the magnitude as is. Zero takes the fall-through, which
            // stores it, negates it and then stores the negative value at _200E498.
            c.V1 = A.ReadU16(c.S1 + 0x14); // unk14
            c.V0 = c.V0 + c.S0;
            if (c.V1 != (uint)0)
            {
                goto _200E498;
            }
            A.WriteU32(c.S1 + 0x8, c.V0); // x velocity
            c.V0 = 0 - c.V0;

            _200E498:
            A.WriteU32(c.S1 + 0x8, c.V0); // x velocity
            c.RA = 0x801A6BE4;
            // The second draw gives ((r & 7) << 12) - 32768, always from -32768 to -4096, so +0xc
            // starts negative.
            Random_rnz1(c, m);
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 << 12;
            c.V0 = c.V0 - c.S0;
            A.WriteU32(c.S1 + 0xc, c.V0); // y velocity
            _200E5B0:
            c.RA = 0x801A6BFC;
            func_801B066C(c, m);
            // Each call adds 8192 to +0xc, so a start of -32768 becomes -24576 after one call and
            // 0 after four.
            c.V0 = A.ReadU32(c.S1 + 0xc); // y velocity
            c.S0 = A.ReadU32(c.S1 + 0x7c); // s1->unk7C
            c.V0 = c.V0 + 8192;
            A.WriteU32(c.S1 + 0xc, c.V0); // y velocity
            c.V1 = A.ReadU32(c.S0);
            c.V0 = A.ReadU16(c.S1 + 0x2);
            A.WriteU16(c.V1 + 0x14, (ushort)c.V0); // s0->unk0->unk14 = s1->x_pos
            c.V1 = A.ReadU32(c.S0);
            c.V0 = A.ReadU16(c.S1 + 0x6);
            A.WriteU16(c.V1 + 0xa, (ushort)c.V0); // s0->unk0->unkA = s1->y_pos
            // Halfword +0x1a of the second structure moves by 16 per call. It rises when +0x14 is
            // nonzero and falls when it is zero, wrapping as an unsigned 16-bit value.
            c.V0 = A.ReadU16(c.S1 + 0x14); // unk14
            if (c.V0 == 0)
            {
                goto _200E504;
            }
            c.V1 = A.ReadU32(c.S0); // v1 = s0->unk0
            c.V0 = A.ReadU16(c.V1 + 0x1a); // s0->unk0->unk1A + 16
            c.V0 += 16;
            goto _200E514;

            _200E504:
            c.V1 = A.ReadU32(c.S0); // v1 = S0->unk0
            c.V0 = A.ReadU16(c.V1 + 0x1a); // s0->unk0->unk1A - 16
            c.V0 = c.V0 - 16;

            _200E514:
            A.WriteU16(c.V1 + 0x1a, (ushort)c.V0);
            c.A0 = c.S0;
            c.RA = 0x801A6C70;
            // RNZ1_UnkPrimHelper receives the record pointer only after the second structure has
            // been updated.
            RNZ1_UnkPrimHelper(c, m);
            // The call through the word at 0x8003C7BC gets the sign-extended +2 halfword, (+6 + 8)
            // sign-extended, A2 pointing at SP+16 in this frame, and A3 = 0. Only bit 0 of the
            // word at SP+16 is tested afterwards.
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A1 = A.ReadU16(c.S1 + 0x6); // unk6
            c.A0 = (uint)(short)A.ReadU16(c.S1 + 0x2); // unk2
            c.V0 = 0x8003C7BC;
            c.V0 = A.ReadU32(c.V0);
            c.A1 = c.A1 + 8;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801A6C98;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = A.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            // Bit 0 clear returns and the entity runs again on the next call; bit 0 set ends it.
            if (c.V0 == (uint)0)
            {
                goto _200E5B4;
            }
            // Before the spawn, an indirect call through the word at 0x8003C7DC receives 1667 in
            // A0.
            c.V0 = A.ReadU32(0x8003C7DC);
            c.A0 = 1667; // 0x683
            c.RA = 0x801A6CC0;
            Dispatcher.Call(c, m, c.V0);
            // RNZ1_AllocEntity gets bounds in A0 and A1 that are 6016 bytes apart;
            // RNZ1_CreateExplosionPuff passes the same pair.
            c.A0 = (2148007936);
            c.A0 -= 10152;
            c.A1 = c.A0 + 6016; // 376*0x10
            c.RA = 0x801A6CD0;
            RNZ1_AllocEntity(c, m);
            c.S0 = c.V0;
            // A zero result skips the spawn but still destroys this entity. Otherwise
            // RNZ1_CreateEntityFromCurrentEntity runs with A0 = 2 and the new entity in A1, and
            // the new entity's +0x30 is cleared.
            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S0;
                c.RA = 0x801A6CE4;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                A.WriteU16(c.S0 + 0x30, (ushort)0); // unk30 = 0
            }
            _200E4A0:
            c.A0 = c.S1;
            c.RA = 0x801A6CF0;
            DestroyEntity_rnz1(c, m);
            _200E5B4:
            c.RA = A.ReadU32(c.SP + 0x40);
            c.S1 = A.ReadU32(c.SP + 0x3c);
            c.S0 = A.ReadU32(c.SP + 0x38);
            c.SP += 0x48;
            return;

        }
        /// <summary>
        /// Spawns up to six entities that share one random +0x84 and +0x88 value, with +0x89
        /// counting down from 6 to 1. No argument register is read as input, and S0 to S5 and RA
        /// are saved in a 0x30-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_CreateExplosionPuff(CpuContext c, IMemory m)
        {
            PSMemory A = (PSMemory)m;
            c.SP -= 0x30;
            A.WriteU32(c.SP + 0x28, c.RA);
            A.WriteU32(c.SP + 0x24, c.S5);
            A.WriteU32(c.SP + 0x20, c.S4);
            A.WriteU32(c.SP + 0x1c, c.S3);
            A.WriteU32(c.SP + 0x18, c.S2);
            A.WriteU32(c.SP + 0x14, c.S1);
            A.WriteU32(c.SP + 0x10, c.S0);


            c.RA = 0x801A6D2C;
            Random_rnz1(c, m);
            // S4 is Random_rnz1() & 3, from 0 to 3. RNZ1_EntityExplosionPuffOpaque's handler at
            // 0x801A6F90 treats 1 and 2 as different angle adjustments and 0 or 3 as none.
            c.S4 = c.V0 & 3;

            c.RA = 0x801A6D34;
            Random_rnz1(c, m);
            c.V0 = c.V0 & 0xF;
            c.V0 = c.V0 << 8;
            // S3 = ((r & 15) << 8) - 2048, from -2048 to 1792 in steps of 256; r & 15 = 10 gives
            // 512.
            c.S3 = c.V0 - 2048;

            // S1 is the loop index from 0 to 5, and S2 is the fixed lower bound handed to
            // RNZ1_AllocEntity on every pass.
            c.S1 = 0;

            c.S2 = 2148007936;
            c.S2 = c.S2 - 10152;
            c.S5 = 0x2;
            c.A0 = c.S2;
            while (true)
            {
                // Interrupts.Poll runs once per pass, before each allocation.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.S2 + 6016; // 376*0x10
                c.RA = 0x801A6D5C;
                RNZ1_AllocEntity(c, m);
                c.S0 = c.V0;
                // A failed allocation leaves that pass empty, but the index still advances, so
                // fewer than six entities may exist afterwards.
                if (c.S0 == 0)
                {
                    c.A0 = 22;
                }
                else
                {
                    c.A0 = 22;
                    // RNZ1_CreateEntityFromEntity receives A0 = 22, a source pointer read from a
                    // fixed address, and the new entity in A2.
                    c.A1 = 2147942400;
                    c.A1 = A.ReadU32(c.A1 - 15432);
                    c.A2 = c.S0;
                    c.RA = 0x801A6D78;
                    RNZ1_CreateEntityFromEntity(c, m);
                    // +0x89 gets 6 minus the index, so the first spawn gets 6 and the last gets 1.
                    // In the puff handler, 6 yields a speed of 6 * 320 / 7 = 274.
                    c.V0 = 6;
                    c.V0 = c.V0 - c.S1;
                    A.WriteU16(c.S0 + 0x30, (ushort)c.S5); // S0->unk30 = 2;
                    A.WriteU8(c.S0 + 0x89, (byte)c.V0); // s0->unk89 = 0x6 - S1;
                    A.WriteU16(c.S0 + 0x84, (ushort)c.S3); // s0->unk84 = S3; 
                    A.WriteU8(c.S0 + 0x88, (byte)c.S4); // s0->unk88 = S4;
                }
                c.S1 = c.S1 + 1;
                // The signed compare ends the loop once S1 reaches 6.
                c.V0 = (uint)((int)c.S1 < (int)0x6 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.S2;
            }
            // Restores S0 through S5 and RA and releases the 0x30-byte frame.
            c.A0 = c.S2;
            c.RA = A.ReadU32(c.SP + 0x28);
            c.S5 = A.ReadU32(c.SP + 0x24);
            c.S4 = A.ReadU32(c.SP + 0x20);
            c.S3 = A.ReadU32(c.SP + 0x1c);
            c.S2 = A.ReadU32(c.SP + 0x18);
            c.S1 = A.ReadU32(c.SP + 0x14);
            c.S0 = A.ReadU32(c.SP + 0x10);
            c.SP += 0x30;
            return;
        }

// -------------------------

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityExplosionPuffOpaque(CpuContext c, IMemory m)
        {
            // Reserves a 0x20-byte frame with RA, S1 and S0 at +0x18, +0x14 and +0x10; S1 keeps
            // the entity pointer from A0.
            PSMemory A = (PSMemory)m;
            c.SP -= 0x20;
            A.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            A.WriteU32(c.SP + 0x18, c.RA);
            A.WriteU32(c.SP + 0x10, c.S0);
            // The halfword at +0x2c is the state, and 5 or more returns without doing anything.
            c.V1 = A.ReadU16(c.S1 + 0x2c); // a0->unk2C
            c.V0 = (uint)((int)c.V1 < (int)0x5 ? 1 : 0);
            if (c.V0 == (uint)0)
            {
                c.V0 = c.V1 << 2;
                goto _200E82C;
            }
            // The handler address is read from a word table at 0x801A0000 + 24500 + state * 4. It
            // is matched against five known addresses, and any other address is called indirectly
            // instead.
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = A.ReadU32(c.At + 24500);
            switch (c.V0)
            {
                case 0x801A6E08: goto _200E674;
                case 0x801A6EBC: goto _200E6FC;
                case 0x801A6EF4: goto _200E75C;
                case 0x801A6F90: goto _200E7E0;
                case 0x801A70FC: goto _200E7D8;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            _200E674:
            c.A0 = 2149056512;
            c.A0 += 2856;
            c.RA = 0x801A6E18;
            RNZ1_InitializeEntity(c, m);
            c.A0 = A.ReadU16(c.S1 + 0x30); // unk30
            c.V0 = 2149056512;
            c.V0 += 3868;
            c.A0 = c.A0 & 15;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            // From the record, halfword +4 plus 736 goes to +0x16, byte +6 to +0x18, and halfwords
            // +0 and +2 to +0x54 and +0x5a. Word +8 goes to +0x80, which all four other handlers
            // pass to RNZ1_AnimateEntity.
            c.V0 = A.ReadU16(c.V1 + 4); // v1->value4
            c.V0 = c.V0 + 736;
            A.WriteU16(c.S1 + 0x16, (ushort)c.V0); // unk16 = v1->value4 + 736
            c.V0 = A.ReadU8(c.V1 + 6);
            A.WriteU8(c.S1 + 0x18, (byte)c.V0); // unk18 = v1->value6
            c.V0 = A.ReadU16(c.V1 + 0);
            A.WriteU16(c.S1 + 0x54, (ushort)c.V0); // unk54 = v1->value0
            c.V0 = A.ReadU16(c.V1 + 2);
            A.WriteU16(c.S1 + 0x5a, (ushort)c.V0); // unk5A = v1->value2
            c.V0 = A.ReadU32(c.V1 + 8);
            c.V1 = A.ReadU16(c.S1 + 0x30);
            // The new state is index + 1. Low bits 0 to 3 select states 1 to 4, and higher values
            // give 5 or more, where the method only returns.
            c.A0 = c.A0 + 1;
            A.WriteU16(c.S1 + 0x2c, (ushort)c.A0); // unk2C = (unk30 & 15) + 1
            A.WriteU32(c.S1 + 0x80, c.V0); // unk80 = v1->value8
            // A nonzero high byte of +0x30 is copied to +0x24. For +0x30 = 0x0312 that byte is 3,
            // with index 2 and new state 3.
            c.V0 = c.V1 & 0xFF00;
            if (c.V0 == 0)
            {
                c.V0 = c.V0 >> 8;
            }
            else
            {
                c.V0 = c.V0 >> 8;
                A.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            }
            c.V0 = A.ReadU16(c.S1 + 0x30);
            // If any of bits 4 to 7 is set, +0x16 is overridden with 0x819F, +0x18 is set to 16
            // and +0x14 to 1; for 0x0312, bit 4 is set.
            c.V0 = c.V0 & 240;
            if (c.V0 == 0)
            {
                c.V0 = 33183; // 0x819F
                goto _200E82C;
            }
            c.V0 = 33183;
            A.WriteU16(c.S1 + 0x16, (ushort)c.V0); // unk16 = 0x819F
            c.V0 = 16;
            A.WriteU8(c.S1 + 0x18, (byte)c.V0);
            c.V0 = 1;
            A.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            goto _200E82C;
            _200E6FC:
            c.V0 = A.ReadU16(c.S1 + 0x2e); // a0->unk2E
            if (c.V0 != 0)
            {
                c.V1 = 0xffff0000;
            }
            else
            {
                c.V1 = 0xffff0000;
                c.V0 = A.ReadU16(c.S1 + 0x2e); // a0->unk2E
                c.V1 = c.V1 | 8192;
                A.WriteU32(c.S1 + 0xc, c.V1);
                c.V0 = c.V0 + 1;
                A.WriteU16(c.S1 + 0x2e, (ushort)c.V0); // a0->unk2E = 1
            }
            c.RA = 0x801A6EE8;
            func_801B066C(c, m);
            c.A0 = A.ReadU32(c.S1 + 0x80);
            c.A1 = c.S1;
            goto _200E818;
            _200E75C:
            c.A0 = A.ReadU32(c.S1 + 0x80); // unk80
            c.A1 = c.S1;
            c.RA = 0x801A6F00;
            RNZ1_AnimateEntity(c, m);
            if (c.V0 == (uint)0)
            {
                c.V0 = 1;
                goto _200E81C;
            }
            c.V0 = 1;
            c.V1 = A.ReadU16(c.S1 + 0x2e); // unk2E
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != (uint)0)
                {
                    if (c.V1 == (uint)0)
                    {
                        c.V0 = 8;
                        goto _200E790;
                    }
                    c.V0 = 8;
                    goto _200E82C;
                }
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto _200E82C;
                }
                goto _200E7C4;
                _200E790:
                A.WriteU8(c.S1 + 0x19, (byte)c.V0); // unk19 = 8
                c.V0 = A.ReadU16(c.S1 + 0x2e);
                c.V1 = 128;
                A.WriteU8(c.S1 + 0x6c, (byte)c.V1); // unk6C = 128
                goto _200E7BC;
            }
            c.V1 = A.ReadU16(c.S1 + 0x50); // unk50
            c.V0 = 5;
            if (c.V1 != c.V0)
            {
                goto _200E82C;
            }
            c.V0 = A.ReadU16(c.S1 + 0x2e); // unk2E

            _200E7BC:
            c.V0 = c.V0 + 1;
            A.WriteU16(c.S1 + 0x2e, (ushort)c.V0); // unk2E++
            goto _200E82C;
            _200E7C4:
            c.V0 = A.ReadU8(c.S1 + 0x6c); // unk6C
            c.V0 = c.V0 + 252;
            A.WriteU8(c.S1 + 0x6c, (byte)c.V0); // unk6C -= 4
            goto _200E82C;
            _200E7E0:
            c.V0 = A.ReadU16(c.S1 + 0x2e); // unk2E
            if (c.V0 == 0)
            {
                long product;
                c.V0 = A.ReadU8(c.S1 + 0x19);
                c.V1 = A.ReadU8(c.S1 + 0x88);
                c.V0 = c.V0 | 4;
                A.WriteU8(c.S1 + 0x19, (byte)c.V0); // unk19 |= 4
                c.V0 = 1;
                // +0x88 = 1 with +0x89 of at least 4 lowers +0x89 by 3 and the angle by 0x800.
                // +0x88 = 2 raises the angle by +0x89 * 192, and any other value changes neither.
                if (c.V1 == c.V0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 0x92490000;
                        goto _200E7E4;
                    }
                    c.A0 = 0x92490000;
                    goto _200E7E8;
                }
                // Mode 1 example: +0x89 = 6 and +0x84 = 0x100 become 3 and 0xF900, which the
                // 12-bit mask below turns into 0x900.
                c.V0 = A.ReadU8(c.S1 + 0x89);
                c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 0x92490000;
                    goto _200E7E8;
                }
                c.A0 = 0x92490000;
                c.V0 = A.ReadU8(c.S1 + 0x89);
                c.V1 = A.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 + 253;
                c.V1 = c.V1 - 2048;
                A.WriteU8(c.S1 + 0x89, (byte)c.V0); // unk89 -= 3
                A.WriteU16(c.S1 + 0x84, (ushort)c.V1); // unk84 -= 0x800
                goto _200E7E8;
                _200E7E4:
                c.V0 = A.ReadU8(c.S1 + 0x89);
                // Mode 2 example: +0x89 = 3 gives (3 << 1) + 3 = 9, shifted left by 6 to 576,
                // which is added to the angle.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = A.ReadU16(c.S1 + 0x84);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                A.WriteU16(c.S1 + 0x84, (ushort)c.V0); // unk84 += unk89 * 192
                _200E7E8:
                c.V0 = A.ReadU8(c.S1 + 0x89);
                c.A0 = c.A0 | 9363;
                // V1 = +0x89 * 320, built as (v << 2) + v shifted by 6. The multiply-high sequence
                // after it gives the quotient noted below, truncated: +0x89 = 3 gives 960 / 7 =
                // 137.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                product = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = A.ReadU16(c.S1 + 0x84);
                // The angle is kept to 12 bits (0 to 4095) and mirrored to +0x1e before rsin and
                // rcos read it.
                c.V0 = c.V0 & 4095;
                A.WriteU16(c.S1 + 0x84, (ushort)c.V0); // unk84 &= 0xFFF
                c.A0 = (uint)(short)A.ReadU16(c.S1 + 0x84);
                A.WriteU16(c.S1 + 0x1e, (ushort)c.V0); // unk1E = unk84
                c.S0 = c.HI;
                c.S0 = c.S0 + c.V1;
                c.S0 = (uint)((int)c.S0 >> 4);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.S0 = c.S0 - c.V1; // s0 = unk89 * 320 / 7
                c.RA = 0x801A7064;
                SoTN_main.rsin(c, m);
                product = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = (uint)(short)A.ReadU16(c.S1 + 0x84);
                c.V0 = c.LO;
                A.WriteU32(c.S1 + 0x8, c.V0); // x_speed = rsin(unk84) * s0
                c.RA = 0x801A7078;
                SoTN_main.rcos(c, m);
                product = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                // Bumping +0x2e makes this launch block run only once; later calls skip straight
                // to the damping check.
                c.V0 = A.ReadU16(c.S1 + 0x2e);
                c.V0 = c.V0 + 1;
                A.WriteU16(c.S1 + 0x2e, (ushort)c.V0); // unk2E++
                c.V0 = c.LO;
                c.V0 = 0 - c.V0;
                A.WriteU32(c.S1 + 0xc, c.V0); // y_speed = -rcos(unk84) * s0
            }
            // While +0x50 is 13 or more, each call removes a quarter of both speeds, with the
            // quarter rounded toward zero. For +0x8 = -10, (-10 + 3) >> 2 = -2 and the result is
            // -8; +10 gives 2 and ends at 8.
            c.V0 = A.ReadU16(c.S1 + 0x50); // unk50
            c.V0 = (uint)(c.V0 < 13 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = A.ReadU32(c.S1 + 0x8);
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.A0 = A.ReadU32(c.S1 + 0xc);
                c.V0 = c.V1 - c.V0;
                A.WriteU32(c.S1 + 0x8, c.V0); // x_speed -= x_speed / 4
                if ((int)c.A0 >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.A0 - c.V0;
                A.WriteU32(c.S1 + 0xc, c.V0); // y_speed -= y_speed / 4
            }
            c.RA = 0x801A70F0;
            func_801B066C(c, m);
            c.A0 = A.ReadU32(c.S1 + 0x80);
            c.A1 = c.S1;
            goto _200E818;
            _200E7D8:
            c.V0 = A.ReadU16(c.S1 + 0x2e); // unk2E
            if (c.V0 != 0)
            {
                c.V0 = 12; // 0xC
                goto _200E8D4;
            }
            c.V0 = 12; // 0xC
            A.WriteU8(c.S1 + 0x19, (byte)c.V0); // unk19 = 12
            c.V0 = 128; // 0x80
            A.WriteU8(c.S1 + 0x6c, (byte)c.V0); // unk6C = 128
            c.RA = 0x801A711C;
            Random_rnz1(c, m);
            c.V0 = c.V0 & 1;
            A.WriteU16(c.S1 + 0x14, (ushort)c.V0); // unk14 = Random() & 0x1;
            c.RA = 0x801A7128;
            Random_rnz1(c, m);
            c.V0 = c.V0 & 31; // 0x1F
            c.V1 = c.V0 << 4;
            c.V0 = A.ReadU16(c.S1 + 0x14); // unk14
            c.S0 = c.V1;
            if (c.V0 == (uint)0)
            {
                A.WriteU16(c.S1 + 0x1e, (ushort)c.V1); // unk1E = (Random() & 31) << 4
            }
            else
            {
                A.WriteU16(c.S1 + 0x1e, (ushort)c.V1); // unk1E = (Random() & 31) << 4
                c.S0 = 0 - c.V1;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0; // angle
            c.RA = 0x801A7154;
            SoTN_main.rsin(c, m); // rsin
            c.A0 = c.S0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            // Shifting (2v + v) left by 3 multiplies the sine by 24, and the cosine below gets the
            // same scaling.
            c.V1 = c.V1 << 3;
            A.WriteU32(c.S1 + 0x8, c.V1); // x_speed = rsin(angle) * 24
            c.RA = 0x801A716C;
            SoTN_main.rcos(c, m); // rcos(angle)
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V1 = 0 - c.V1;
            A.WriteU32(c.S1 + 0xc, c.V1); // y_speed = -rcos(angle) * 24
            c.RA = 0x801A7184;
            Random_rnz1(c, m);
            c.V0 = c.V0 << 4;
            c.V1 = A.ReadU16(c.S1 + 0x2e); // unk2E
            c.V0 = c.V0 + 16384;
            A.WriteU32(c.S1 + 0x8c, c.V0); // unk8C = Random() << 4 + (1 << 14);
            c.V1 = c.V1 + 1;
            A.WriteU16(c.S1 + 0x2e, (ushort)c.V1); // unk2E++
            _200E8D4:
            c.RA = 0x801A71A4;
            func_801B066C(c, m);
            // Every call of this handler lowers byte +0x6c by 1 and adds a push along the same
            // angle chosen on the first call, so the change in speed per call stays constant. Only
            // the low 32 bits of each product are kept before the arithmetic shift by 12.
            c.S0 = A.ReadU16(c.S1 + 0x1e); // unk1E
            c.V0 = A.ReadU8(c.S1 + 0x6C); // unk6C
            c.V1 = A.ReadU16(c.S1 + 0x14); // unk14
            c.V0 = c.V0 + 255;
            if (c.V1 == (uint)0)
            {
                A.WriteU8(c.S1 + 0x6c, (byte)c.V0); // unk6C -= 1
            }
            else
            {
                A.WriteU8(c.S1 + 0x6c, (byte)c.V0); // unk6C -= 1
                c.S0 = 0 - c.S0;
            }
            // The angle is rebuilt from +0x1e and negated again when +0x14 is set, matching the
            // sign chosen on the first call.
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801A71D0;
            SoTN_main.rsin(c, m); // rsin()
            c.V1 = A.ReadU32(c.S1 + 0x8c); // unk8C
            long tmp = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)tmp;
            c.HI = (uint)(tmp >> 32);
            c.A0 = c.S0;
            c.V1 = A.ReadU32(c.S1 + 0x8);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            A.WriteU32(c.S1 + 0x8, c.V0); // x_speed += rsin() * unk8C >> 12;
            c.RA = 0x801A71F8;
            SoTN_main.rcos(c, m); // rcos()
            c.V1 = A.ReadU32(c.S1 + 0x8c);
            c.V1 = 0 - c.V1;
            tmp = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)tmp;
            c.HI = (uint)(tmp >> 32);
            c.A1 = c.S1;
            c.A0 = A.ReadU32(c.S1 + 0x80); // unk80
            c.V1 = A.ReadU32(c.S1 + 0xc);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            A.WriteU32(c.S1 + 0xc, c.V0); // y_speed += rcos() * -unk8C >> 12;
            _200E818:
            c.RA = 0x801A722C;
            RNZ1_AnimateEntity(c, m); // AnimateEntity()
            if (c.V0 != 0)
            {
                goto _200E82C;
            }
            _200E81C:
            c.A0 = c.S1;
            c.RA = 0x801A723C;
            DestroyEntity_rnz1(c, m);
            _200E82C:
            c.RA = A.ReadU32(c.SP + 0x18);
            c.S1 = A.ReadU32(c.SP + 0x14);
            c.S0 = A.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
            return;
        }
    }
}
