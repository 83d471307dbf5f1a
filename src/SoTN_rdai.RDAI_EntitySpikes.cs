/*
 * Entity handlers and per-frame update loops that share a CpuContext and PSMemory. They pass
 * arguments in A0/A1, return in V0, and keep working values in S registers saved on a frame carved
 * from SP. RDAI_Update_Impl counts down a table of 32 halfwords and a one-shot delayed call, then
 * walks the record array in 188-byte steps: it culls records through DestroyEntity_rdai, steps a
 * halfword table, and calls each record's function address with the record in A0.
 * RDAI_UpdateStageEntities makes a narrower pass over the same array. Random_rdai advances a
 * shared seed, and both public entry points run a PreHook first.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled {
    public static partial class SoTN_rdai {
        /// <summary>
        /// Takes a record in A0 and branches on its halfword at offset 44. Value 0 runs
        /// RDAI_InitializeEntity and then a dispatched call with A0 = 48 and A1 = record + 188.
        /// Value 1 scans three cells of a level halfword table. Any other value returns at once. In
        /// the value-1 path S0 is reused as a cell index, so the record pointer is gone from that
        /// point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_EntitySpikes(CpuContext c, IMemory m)
        {
            var _mem = (PSMemory)m;
            // Reserves a 40-byte frame and stores RA and S0–S3 at offsets 16–32. L_801E8694
            // reloads them from the same slots on every exit path, so any new exit must jump
            // there.
            c.SP = c.SP - 40u;
            _mem.WriteU32 (c.SP + 16u, c.S0);
            c.S0 = c.A0;
            _mem.WriteU32 (c.SP + 32u, c.RA);
            _mem.WriteU32 (c.SP + 28u, c.S3);
            _mem.WriteU32 (c.SP + 24u, c.S2);
            _mem.WriteU32 (c.SP + 20u, c.S1);
            c.V1 = _mem.ReadU16 (c.S0 + 44u);
    
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    // 4294967280 truncates to 0xFFF0, which is −16 as a signed halfword, when
                    // stored at offsets 190 and 194.
                    c.V0 = 4294967280u;
                    goto L_801E84FC_A0;
                }
    
                c.V0 = 4294967280u;
                goto L_801E8694_A0;
            }
    
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2060u;
            c.RA = 2149270644u;
            RDAI_InitializeEntity (c, m);
            c.A0 = 48u;
            c.A1 = c.S0 + 188u;
            c.RA = 2149270656u;
            Dispatcher.Call (c, m, 2149280932u);
            goto L_801E8694_A0;
    
        L_801E84FC_A0:
    
            _mem.WriteU16 (c.S0 + 190u, unchecked ((ushort)c.V0));
            _mem.WriteU16 (c.S0 + 194u, unchecked ((ushort)c.V0));
            // Sums two global halfwords, sign-extends the 16-bit sum and shifts it right 4 more,
            // which divides by 16 rounding toward minus infinity. For example, a sum of 336 gives
            // 21 and 0xFFF0 gives −1. The result is multiplied as a signed value by the word at
            // 12452 past the same base, and only LO is kept.
            c.V0 = 2147942400u;
            c.V0 = _mem.ReadU16 (c.V0 + 13278u);
            c.V1 = 2147942400u;
            c.V1 = _mem.ReadU16 (c.V1 + 12434u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = 2147942400u;
            c.V1 = _mem.ReadU32 (c.V1 + 12452u);
            c.V0 = (uint)(unchecked ((int)c.V0 >> 20));
            long mulRes96 = (long)((int)c.V0) * (long)((int)c.V1);
            c.LO = (uint)(mulRes96);
            c.HI = (uint)(mulRes96 >> 32);
            c.S2 = 0u;
            c.V1 = 2147942400u;
            c.V1 = _mem.ReadU16 (c.V1 + 13274u);
            c.V0 = 2147942400u;
            c.V0 = _mem.ReadU16 (c.V0 + 12430u);
            // S3 is the base of a table of call addresses; the entries at S3 and at S3 − 136 are
            // called below.
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14236u;
            // The second value is built the same way, then S0 = it + (LO << 4) − 80. With a
            // product of 210 and a second value of 6, that gives 6 + 3360 − 80 = 3286, the first
            // of three cells spaced 80 apart.
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)(unchecked ((int)c.V1 >> 20));
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.S0 = c.V1 + c.V0;
            c.S0 = c.S0 - 80u;
    
        L_801E8584_A0:
    
            Interrupts.Poll (c, m);
            // S1 = cell × 2 is the byte offset of the cell's halfword in the table addressed by
            // the word at 12420. That halfword then indexes a byte table addressed by the word at
            // offset 12 of the structure that the word at 12424 points to.
            c.S1 = c.S0 << 1;
            c.V0 = 2147942400u;
            c.V0 = _mem.ReadU32 (c.V0 + 12420u);
            c.V1 = 2147942400u;
            c.V1 = _mem.ReadU32 (c.V1 + 12424u);
            c.V0 = c.S1 + c.V0;
            c.A0 = _mem.ReadU16 (c.V0);
            c.V0 = _mem.ReadU32 (c.V1 + 12u);
            c.V0 = c.V0 + c.A0;
            c.V0 = _mem.ReadU8 (c.V0);
            // (b + 12) & 255 < 4 holds only for byte values 244 to 247. For example, 245 gives 257
            // & 255 = 1, while 10 gives 22.
            c.V0 = c.V0 + 12u;
            c.V0 = c.V0 & 255u;
            c.V0 = (((c.V0 < 4u ? 1u : 0u)) != 0) ? 1u : 0u;
    
            if (c.V0 != 0u)
            {
                c.A0 = 14u;
                c.V0 = _mem.ReadU32 (c.S3);
                c.A1 = 2u;
                c.RA = 2149270860u;
                // A0 = 14 and A1 = 2 are the arguments. A nonzero V0 clears the cell and breaks
                // it; zero applies damage to it instead.
                Dispatcher.Call (c, m, c.V0);
    
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.V0 = 2147942400u;
                    c.V0 = _mem.ReadU32 (c.V0 + 12420u);
                    c.V0 = c.S1 + c.V0;
                    // The cell's table entry is zeroed before RDAI_SpikesBreak, so later scans
                    // look up 0 for this cell instead of the old value.
                    _mem.WriteU16 (c.V0, (ushort)0);
                    c.RA = 2149270892u;
                    RDAI_SpikesBreak (c, m);
                    c.V0 = _mem.ReadU32 (c.S3 - 136u);
                    c.A0 = 1618u;
                    c.RA = 2149270908u;
                    Dispatcher.Call (c, m, c.V0);
                    // This branch bumps the counter itself and jumps past the shared increment, so
                    // each iteration counts exactly once.
                    c.S2 = c.S2 + 1u;
                    goto L_801E8674_A0;
                }
    
                c.A0 = c.S0;
                c.RA = 2149270924u;
                RDAI_SpikesApplyDamage (c, m);
            }
    
            c.S2 = c.S2 + 1u;
    
        L_801E8674_A0:
    
            c.V0 = (((unchecked((int)c.S2 < 3))) ? 1u : 0u);
    
            // Loops while S2 < 3 and advances the cell by 80 each time, so cells S0, S0 + 80 and
            // S0 + 160 are examined.
            if (c.V0 != 0u)
            {
                c.S0 = c.S0 + 80u;
                goto L_801E8584_A0;
            }
    
            c.S0 = c.S0 + 80u;
    
        L_801E8694_A0:
    
            c.RA = _mem.ReadU32 (c.SP + 32u);
            c.S3 = _mem.ReadU32 (c.SP + 28u);
            c.S2 = _mem.ReadU32 (c.SP + 24u);
            c.S1 = _mem.ReadU32 (c.SP + 20u);
            c.S0 = _mem.ReadU32 (c.SP + 16u);
            c.SP = c.SP + 40u;
        }
        
        /// <summary>
        /// Acts only while the halfword at offset 44 of the record in A0 is zero. It calls
        /// RDAI_InitializeEntity with a fixed table address, then stores constants at halfwords 66,
        /// 64, 60 and 82 and bytes 70 and 71. Because these stores come after the call, they
        /// replace anything the initializer put at those offsets. Any other value at offset 44
        /// returns with no change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_EntitySpikesDamage(CpuContext c, IMemory m)
        {
            var _mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            _mem.WriteU32 (c.SP + 16u, c.S0);
            c.S0 = c.A0;
            _mem.WriteU32 (c.SP + 20u, c.RA);
            c.V0 = _mem.ReadU16 (c.S0 + 44u);
    
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2072u;
                c.RA = 2149271020u;
                RDAI_InitializeEntity (c, m);
                c.V0 = 82u;
                _mem.WriteU16 (c.S0 + 66u, (ushort)c.V0);
                c.V0 = 15u;
                _mem.WriteU16 (c.S0 + 64u, (ushort)c.V0);
                c.V0 = 1u;
                _mem.WriteU16 (c.S0 + 60u, (ushort)c.V0);
                c.V0 = 4u;
                _mem.WriteU8 (c.S0 + 70u, (byte)c.V0);
                _mem.WriteU8 (c.S0 + 71u, (byte)c.V0);
                c.V0 = 4u;
                _mem.WriteU16 (c.S0 + 82u, (ushort)c.V0);
            }
    
            c.RA = _mem.ReadU32 (c.SP + 20u);
            c.S0 = _mem.ReadU32 (c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        
        /// <summary>
        /// Advances the seed word at a fixed global as seed × 257 × 65537 + 1, i.e. seed × 16843009
        /// + 1 wrapping mod 2^32, and returns its top byte (0–255) in V0. For example, seed 0
        /// becomes 1 and returns 0, and seed 1 becomes 16843010 and returns 1. It uses no stack
        /// frame and touches only V0, V1 and At.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_rdai(CpuContext c, IMemory m)
        {
            var _mem = (PSMemory)m;
            c.V1 = 2148073472u;
            c.V1 = _mem.ReadU32 (c.V1 + 30904u);
            c.V0 = c.V1 << 8;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.At = 2148073472u;
            _mem.WriteU32 (c.At + 30904u, c.V0);
            c.V0 = c.V0 >> 24;
        }
            
        /// <summary>
        /// RDAI_Update_Impl runs only when PreHook.Run with WidescreenPatch.UpdateWide returns
        /// true; a false result skips the whole update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_Update(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m))
                return;
            RDAI_Update_Impl(c, m);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_Update_Impl(CpuContext c, IMemory m)
        {
            var _mem = (PSMemory)m;
            // Uses a 40-byte frame holding RA, S1 and S0; every path ends at L_801D2618, which
            // reloads them.
            c.SP = c.SP - 40u;
            c.A0 = 0u;
            c.A2 = 2149384192u;
            c.A2 = c.A2 - 32008u;
            c.A1 = 65535u;
            _mem.WriteU32 (c.SP + 32u, c.RA);
            _mem.WriteU32 (c.SP + 28u, c.S1);
            _mem.WriteU32 (c.SP + 24u, c.S0);
            // A0 is the loop index, 0–31. V0 = index << 16 >> 15 sign-extends the index and
            // doubles it into a byte offset, so index 5 becomes offset 10 into the halfword table
            // at A2.
            c.V0 = c.A0 << 16;
    
        L_801D224C_A0:
    
            Interrupts.Poll (c, m);
            c.V0 = (uint)(unchecked ((int)c.V0 >> 15));
            c.V1 = c.V0 + c.A2;
            c.V0 = _mem.ReadU16 (c.V1);
    
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 + 1u;
            }
            else
            {
                c.V0 = c.A0 + 1u;
                c.V0 = _mem.ReadU16 (c.V1);
                // Adding 65535 and truncating to 16 bits subtracts 1. Each nonzero entry therefore
                // counts down by one per call and stops at zero, and zero entries are left alone.
                c.V0 = unchecked (c.V0 + c.A1);
                _mem.WriteU16 (c.V1, unchecked ((ushort)c.V0));
                c.V0 = c.A0 + 1u;
            }
    
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(unchecked ((int)c.V0 >> 16));
            c.V0 = (uint)(((unchecked((int)c.V0 < 32))) ? 1u : 0u);
    
            if (c.V0 != 0u)
            {
                c.V0 = c.A0 << 16;
                goto L_801D224C_A0;
            }
    
            c.V0 = c.A0 << 16;
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 29712u;
            // A word counter where zero means idle and nothing is stored. Otherwise it is
            // decremented, and the call whose address is read from a fixed global runs only on the
            // step that reaches zero, with the word at 29716 as A0. A counter of 3 fires on the
            // third call.
            c.V0 = _mem.ReadU32 (c.V1);
    
            if (c.V0 == 0u)
            {
                c.V0 = c.V0 - 1u;
            }
            else
            {
                c.V0 = c.V0 - 1u;
                if (c.V0 != 0u)
                {
                    _mem.WriteU32 (c.V1, c.V0);
                }
                else
                {
                    _mem.WriteU32 (c.V1, c.V0);
                    c.A0 = 2148073472u;
                    c.A0 = _mem.ReadU32 (c.A0 + 29716u);
                    c.V0 = 2147745792u;
                    c.V0 = _mem.ReadU32 (c.V0 - 14412u);
                    c.RA = 2149271296u;
                    Dispatcher.Call (c, m, c.V0);
                }
            }

            // S1 walks the records from the array base to the limit in 188-byte steps and is
            // passed in A0. S0 = S1 + 72, so S0 − 32 is offset 40 (call address), S0 − 28 is
            // offset 44 and S0 − 20 is offset 52 (flag word). If the base is not below the limit,
            // no record is visited.
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 25304u;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (((unchecked(c.S1 < c.V0)) ? 1u : 0u)) != 0 ? 1u : 0u;
    
            if (c.V0 == 0u)
            {
                c.S0 = c.S1 + 72u;
                goto L_801D2618_A0;
            }
    
            c.S0 = c.S1 + 72u;
    
        L_801D24C4_A0:
    
            Interrupts.Poll (c, m);
            // A record with a zero call address at offset 40 is skipped without any other check.
            c.V0 = _mem.ReadU32 (c.S0 - 32u);
    
            if (c.V0 == 0u)
            {
                goto L_801D25F8_A0;
            }
    
            // A zero at offset 44 sends the record straight to its call, bypassing every flag
            // check below.
            c.V0 = _mem.ReadU16 (c.S0 - 28u);
    
            if (c.V0 == 0u)
            {
                goto L_801D25AC_A0;
            }
    
            c.A1 = _mem.ReadU32 (c.S0 - 20u);
    
            // Flag bit 31 clear skips the window cull. With bit 31 set, the record is culled by
            // its halfwords at offsets 2 and 6, using the narrow window when bit 30 is set.
            if ((int)c.A1 >= 0)
            {
                c.V0 = 33554432u;
                goto L_801D2534_A0;
            }
    
            c.V0 = 33554432u;
            c.V0 = 1073741824u;
            c.V0 = c.A1 & c.V0;
            c.A0 = _mem.ReadU16 (c.S0 - 70u);
            c.V1 = _mem.ReadU16 (c.S0 - 66u);
    
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 + 64u;
            }
            else
            {
                // Adding the margin and masking to 16 bits turns each window test into one
                // unsigned compare. With bit 30 set, offset 2 must lie in −64..320 and offset 6 in
                // −64..288 as signed values. For example, 65500 (−36) + 64 = 28 passes, while 330
                // + 64 = 394 fails and the record is destroyed.
                c.V0 = c.A0 + 64u;
                c.V0 = c.V0 & 65535u;
                c.V0 = (((unchecked(c.V0 < 385u)) ? 1u : 0u)) != 0 ? 1u : 0u;
    
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 + 64u;
                    goto L_801D255C_A0;
                }
    
                c.V0 = c.V1 + 64u;
                c.V0 = c.V0 & 65535u;
                c.V0 = (((unchecked(c.V0 < 353u)) ? 1u : 0u)) != 0 ? 1u : 0u;
    
                if (c.V0 != 0u)
                {
                    c.V0 = 33554432u;
                    goto L_801D2534_A0;
                }
    
                c.V0 = 33554432u;
                goto L_801D255C_A0;
            }
    
            // Without bit 30 the window widens to −128..384 for offset 2 and −128..352 for offset
            // 6.
            c.V0 = c.A0 + 128u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (((unchecked(c.V0 < 513u)) ? 1u : 0u)) != 0 ? 1u : 0u;
    
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 128u;
                goto L_801D255C_A0;
            }
    
            c.V0 = c.V1 + 128u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (((unchecked(c.V0 < 481u)) ? 1u : 0u)) != 0 ? 1u : 0u;
    
            if (c.V0 == 0u)
            {
                c.V0 = 33554432u;
                goto L_801D255C_A0;
            }
    
            c.V0 = 33554432u;
    
        L_801D2534_A0:
    
            c.V0 = c.A1 & c.V0;
    
            // With flag bit 25 set, the record is destroyed once offset 6 plus the global halfword
            // at 12434 exceeds (halfword at 12456 × 256) + 128, both compared as signed 16-bit
            // values. For example, a value of 2 there gives a limit of 640.
            if (c.V0 == 0u)
            {
                c.V0 = c.A1 & 15u;
                goto L_801D25B4_A0;
            }
    
            c.V0 = c.A1 & 15u;
            c.V0 = _mem.ReadU16 (c.S0 - 66u);
            c.A0 = 2147942400u;
            c.A0 = _mem.ReadU16 (c.A0 + 12434u);
            c.V1 = 2147942400u;
            c.V1 = _mem.ReadU16 (c.V1 + 12456u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 8;
            c.V1 = c.V1 + 128u;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(unchecked ((int)c.V0 >> 16));
            c.V1 = c.V1 << 16;
            c.V1 = (uint)(unchecked ((int)c.V1 >> 16));
            c.V1 = (uint)(((unchecked((int)c.V1 < (int)c.V0))) ? 1u : 0u);
    
            if (c.V1 == 0u)
            {
                c.V0 = c.A1 & 15u;
                goto L_801D25B4_A0;
            }
    
            c.V0 = c.A1 & 15u;
    
        L_801D255C_A0:
    
            c.A0 = c.S1;
            c.RA = 2149271552u;
            DestroyEntity_rdai (c, m);
            c.S1 = c.S1 + 188u;
            goto L_801D2600_A0;
    
        L_801D25B4_A0:
    
            if (c.V0 == 0u)
            {
                c.V1 = c.A1 & 1u;
            }
            else
            {
                // A nonzero low nibble in the flag word counts down. A halfword is picked from a
                // fixed table at index ((byte at offset 73) × 2 + flag bit 0) × 2 and stored at
                // offset 22, then the word is decremented. The nibble is nonzero, so the decrement
                // never borrows into other flag bits. Byte 3 with bit 0 set reads table offset 14.
                c.V1 = c.A1 & 1u;
                c.V0 = _mem.ReadU8 (c.S0 + 1u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 | c.V1;
                c.V0 = c.V0 << 1;
                c.V1 = _mem.ReadU32 (c.S0 - 20u);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = _mem.ReadU16 (c.At + 3480u);
                c.V1 = c.V1 - 1u;
                _mem.WriteU32 (c.S0 - 20u, c.V1);
                c.V1 = c.V1 & 15u;
    
                if (c.V1 != 0u)
                {
                    _mem.WriteU16 (c.S0 - 50u, unchecked ((ushort)c.V0));
                }
                else
                {
                    // When the nibble reaches zero, offset 22 takes the pending halfword at offset
                    // 106 instead, and offset 106 is cleared.
                    _mem.WriteU16 (c.S0 - 50u, unchecked ((ushort)c.V0));
                    c.V0 = _mem.ReadU16 (c.S0 + 34u);
                    _mem.WriteU16 (c.S0 + 34u, (ushort)0);
                    _mem.WriteU16 (c.S0 - 50u, unchecked ((ushort)c.V0));
                }
            }
    
            c.V0 = 536870912u;
            c.V0 = c.A1 & c.V0;
    
            if (c.V0 == 0u)
            {
                c.V0 = 268435456u;
            }
            else
            {
                // With bit 29 set and bit 28 clear, the call is skipped, without destroying the
                // record, while it lies outside the narrow −64..320 by −64..288 window.
                c.V0 = 268435456u;
                c.V0 = c.A1 & c.V0;
    
                if (c.V0 == 0u)
                {
                    c.V0 = _mem.ReadU16 (c.S0 - 70u);
                    c.V0 = c.V0 + 64u;
                    c.V0 = c.V0 & 65535u;
                    c.V0 = (((unchecked(c.V0 < 385u)) ? 1u : 0u)) != 0 ? 1u : 0u;
    
                    if (c.V0 == 0u)
                    {
                        goto L_801D25F8_A0;
                    }
    
                    c.V0 = _mem.ReadU16 (c.S0 - 66u);
                    c.V0 = c.V0 + 64u;
                    c.V0 = c.V0 & 65535u;
                    c.V0 = (((unchecked(c.V0 < 353u)) ? 1u : 0u)) != 0 ? 1u : 0u;
    
                    if (c.V0 == 0u)
                    {
                        goto L_801D25F8_A0;
                    }
                }
            }
    
            // A nonzero signed halfword at offset 88 is decremented on every pass. While it is
            // nonzero, the record is called only if flag bit 20 is set.
            c.V0 = (uint)(unchecked((short)_mem.ReadU16 (c.S0 + 16u)));
    
            if (c.V0 == 0u)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                _mem.WriteU16 (c.S0 + 16u, unchecked ((ushort)c.V0));
                c.V0 = 1048576u;
                c.V0 = c.A1 & c.V0;
    
                if (c.V0 == 0u)
                {
                    goto L_801D25F8_A0;
                }
            }
    
            // When the global word at 29692 is nonzero, a record runs only if flag bit 8 or 13 is
            // set, or if bit 9 is set and the low two bits of a second global word are zero.
            c.V0 = 2148073472u;
            c.V0 = _mem.ReadU32 (c.V0 + 29692u);
    
            if (c.V0 == 0u)
            {
                c.V0 = c.A1 & 8448u;
            }
            else
            {
                c.V0 = c.A1 & 8448u;
    
                if (c.V0 != 0u)
                {
                    c.V0 = c.A1 & 512u;
                }
                else
                {
                    c.V0 = c.A1 & 512u;
    
                    if (c.V0 == 0u)
                    {
                        goto L_801D25F8_A0;
                    }
    
                    c.V0 = 2147745792u;
                    c.V0 = _mem.ReadU32 (c.V0 - 14140u);
                    c.V0 = c.V0 & 3u;
    
                    if (c.V0 != 0u)
                    {
                        goto L_801D25F8_A0;
                    }
                }
            }
    
        L_801D25AC_A0:
    
            c.V0 = _mem.ReadU32 (c.S0 - 32u);
            // The record address is stored in a global before the call. Afterwards the halfword at
            // offset 68 and the byte at offset 72 are cleared, so a handler's writes there last
            // only until its call returns.
            c.At = 2147942400u;
            _mem.WriteU32 (c.At - 15432u, c.S1);
            c.A0 = c.S1;
            c.RA = 2149271840u;
            Dispatcher.Call (c, m, c.V0);
            _mem.WriteU16 (c.S0 - 4u, (ushort)0);
            _mem.WriteU8 (c.S0, (byte)0);
    
        L_801D25F8_A0:
    
            c.S1 = c.S1 + 188u;
    
        L_801D2600_A0:
    
            c.V0 = 2148007936u;
            // The normal, skipped and destroyed paths all share this limit check. S0 is advanced
            // on both sides so it stays 72 past S1.
            c.V0 = c.V0 - 4136u;
            c.V0 = (((unchecked(c.S1 < c.V0)) ? 1u : 0u)) != 0 ? 1u : 0u;
    
            if (c.V0 != 0u)
            {
                c.S0 = c.S0 + 188u;
                goto L_801D24C4_A0;
            }
    
            c.S0 = c.S0 + 188u;
    
        L_801D2618_A0:
    
            c.RA = _mem.ReadU32 (c.SP + 32u);
            c.S1 = _mem.ReadU32 (c.SP + 28u);
            c.S0 = _mem.ReadU32 (c.SP + 24u);
            c.SP = c.SP + 40u;
        }
        
        /// <summary>
        /// Walks the same 188-byte record array as RDAI_Update_Impl, with no window culling,
        /// offset-88 counter or global gating. A record is called only if its offset 44 is zero or
        /// its flag bit 16 is set. Records with bit 16 set also get the nibble countdown before
        /// their call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_UpdateStageEntities(CpuContext c, IMemory m)
        {
            var _mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            _mem.WriteU32 (c.SP + 20u, c.S1);
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 25304u;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (uint)(((unchecked(c.S1 < c.V0)) ? 1u : 0u));
            _mem.WriteU32 (c.SP + 28u, c.RA);
            _mem.WriteU32 (c.SP + 24u, c.S2);
    
            if (c.V0 == 0u)
            {
                // S0 is saved on both sides of the branch because the exit at L_801CBE70 reloads
                // it either way.
                _mem.WriteU32 (c.SP + 16u, c.S0);
                goto L_801CBE70_A0;
            }
    
            _mem.WriteU32 (c.SP + 16u, c.S0);
            // S2 holds the same fixed halfword table that RDAI_Update_Impl indexes for the nibble
            // countdown.
            c.S2 = 2149056512u;
            c.S2 = c.S2 + 3480u;
            c.S0 = c.S1 + 72u;
    
        L_801CBDF4_A0:
    
            Interrupts.Poll (c, m);
            c.V0 = _mem.ReadU32 (c.S0 - 32u);
    
            if (c.V0 == 0u)
            {
                goto L_801CBE54_A0;
            }
    
            c.V0 = _mem.ReadU16 (c.S0 - 28u);
    
            if (c.V0 == 0u)
            {
                c.V0 = 65536u;
                goto L_801CBE4C_A0;
            }
    
            c.V0 = 65536u;
            c.V1 = _mem.ReadU32 (c.S0 - 20u);
            c.V0 = c.V1 & c.V0;
    
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 15u;
                goto L_801CBE54_A0;
            }
    
            c.V0 = c.V1 & 15u;
    
            if (c.V0 == 0u)
            {
                goto L_801CBE4C_A0;
            }
    
            c.V0 = _mem.ReadU8 (c.S0 + 1u);
            // Bit 0 is read with a halfword load at offset 52 rather than taken from the loaded
            // word. The index math otherwise matches RDAI_Update_Impl, so byte 2 with bit 0 clear
            // reads table offset 8.
            c.V1 = _mem.ReadU16 (c.S0 - 20u);
            c.V0 = c.V0 << 1;
            c.V1 = c.V1 & 1u;
            c.V0 = c.V0 | c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.S2;
            c.V1 = _mem.ReadU32 (c.S0 - 20u);
            c.V0 = _mem.ReadU16 (c.V0);
            c.V1 = c.V1 - 1u;
            _mem.WriteU32 (c.S0 - 20u, c.V1);
            c.V1 = c.V1 & 15u;
    
            if (c.V1 != 0u)
            {
                _mem.WriteU16 (c.S0 - 50u, unchecked ((ushort)c.V0));
            }
            else
            {
                _mem.WriteU16 (c.S0 - 50u, unchecked ((ushort)c.V0));
                c.V0 = _mem.ReadU16 (c.S0 + 34u);
                _mem.WriteU16 (c.S0 + 34u, (ushort)0);
                _mem.WriteU16 (c.S0 - 50u, unchecked ((ushort)c.V0));
            }
    
    
        L_801CBE4C_A0:
    
            c.V0 = _mem.ReadU32 (c.S0 - 32u);
            // The global record store, call and post-call clears at offsets 68 and 72 mirror those
            // in RDAI_Update_Impl.
            c.At = 2147942400u;
            _mem.WriteU32 (c.At - 15432u, c.S1);
            c.A0 = c.S1;
            c.RA = 2149272100u;
            Dispatcher.Call (c, m, c.V0);
            _mem.WriteU16 (c.S0 - 4u, (ushort)0);
            _mem.WriteU8 (c.S0, (byte)0);
    
        L_801CBE54_A0:
    
            c.S1 = c.S1 + 188u;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (uint)(((unchecked(c.S1 < c.V0)) ? 1u : 0u));
    
            if (c.V0 != 0u)
            {
                c.S0 = c.S0 + 188u;
                goto L_801CBDF4_A0;
            }
    
            c.S0 = c.S0 + 188u;
    
        L_801CBE70_A0:
    
            c.RA = _mem.ReadU32 (c.SP + 28u);
            c.S2 = _mem.ReadU32 (c.SP + 24u);
            c.S1 = _mem.ReadU32 (c.SP + 20u);
            c.S0 = _mem.ReadU32 (c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        
        /// <summary>
        /// RDAI_HitDetection_Impl runs only when PreHook.Run with WidescreenPatch.HitDetectionWide
        /// returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_HitDetection(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m))
                return;
            RDAI_HitDetection_Impl(c, m);
        }
    }
}
