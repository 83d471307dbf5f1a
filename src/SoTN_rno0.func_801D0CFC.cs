/*
 * Runs one frame of a state machine for the object at A0. The halfword at +44 picks a word from a
 * 23-entry address table, and that word picks the case body. The setup state spawns two child
 * records at +188 and +376 and gets a linked list of nodes through a global function pointer,
 * filling each node. Later states pass the two children and the list head at +124 through
 * func_801CF380, func_801CF24C and func_801CFD70, then walk the list to spawn objects and destroy
 * this one. Unless the object was destroyed, a shared tail copies its +20 field and position into
 * neighbouring records.
 */
namespace Recompiled {
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    
    public static partial class SoTN_rno0 {
        // Address: 0x801D0CFC
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D0CFC(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Only the two paths that call DestroyEntity_rno0 set this, so the shared tail, which
            // writes into the object and its neighbours, is skipped for them.
            bool entityDestroyed = false;
            // Reserves a 104-byte frame: RA and S0–S5 are saved at +72..+96 and restored at the
            // end; below them sit the fifth call argument at +16, an output buffer at +24 and a
            // halfword pair at +64.
            c.SP = c.SP - 104u;
            mem.WriteU32(c.SP + 80u, c.S2);
            // S2 keeps the object pointer for the whole call, because A0 is reused for every call
            // argument.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 96u, c.RA);
            mem.WriteU32(c.SP + 92u, c.S5);
            mem.WriteU32(c.SP + 88u, c.S4);
            mem.WriteU32(c.SP + 84u, c.S3);
            mem.WriteU32(c.SP + 76u, c.S1);
            mem.WriteU32(c.SP + 72u, c.S0);
            c.V1 = mem.ReadU16(c.S2 + 44u);
            // The halfword at +86 is set to 13 on every call before the state is examined; several
            // states later set it to 0.
            c.V0 = 13u;
            mem.WriteU16(c.S2 + 86u, (ushort)(c.V0));
            // Only states 0 to 22 index the table; any larger value skips the switch and goes
            // straight to the tail.
            c.V0 = (uint)(c.V1 < 23u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The entry address is table base + 24900 + state*4, so state 21 reads base +
                // 24900 + 84. The switch matches the loaded word, not the state number, so several
                // states can share one case body.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 24900u);
                switch (c.V0) {
                    // Setup state: it runs once and ends by moving the object to state 21.
                    case 0x801d0d50u:
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 3024u;
                        c.RA = 2149387616u;
                        RNO0_InitializeEntity(c, m);
                        // Two children are created from this object into the fixed records at +188
                        // and +376; their halfwords at +48 (+236 and +424) are then set to 16 and
                        // 17.
                        c.A0 = 65u;
                        c.A1 = c.S2;
                        c.A2 = c.S2 + 188u;
                        c.V0 = 13u;
                        mem.WriteU16(c.S2 + 86u, (ushort)(c.V0));
                        c.V0 = 4u;
                        mem.WriteU8(c.S2 + 25u, (byte)(c.V0));
                        c.V0 = 115u;
                        mem.WriteU16(c.S2 + 36u, (ushort)(c.V0));
                        c.RA = 2149387656u;
                        RNO0_CreateEntityFromEntity(c, m);
                        c.A0 = 65u;
                        c.A1 = c.S2;
                        c.A2 = c.S2 + 376u;
                        c.V0 = 16u;
                        mem.WriteU16(c.S2 + 236u, (ushort)(c.V0));
                        c.RA = 2149387680u;
                        RNO0_CreateEntityFromEntity(c, m);
                        // Calls through a function pointer held in a fixed global slot with A0 = 4
                        // and A1 = 4; the low 16 bits of the result are used as a signed index.
                        c.A0 = 4u;
                        c.V0 = 17u;
                        mem.WriteU16(c.S2 + 424u, (ushort)(c.V0));
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14408u);
                        c.A1 = 4u;
                        c.RA = 2149387712u;
                        Dispatcher.Call(c, m, c.V0);
                        // Sign-extends the low halfword, so 0xFFFF becomes -1 and is caught by the
                        // next test.
                        c.V0 = c.V0 << 16;
                        c.A1 = (uint)((int)c.V0 >> 16);
                        c.V0 = 4294967295u;
                        // An index of -1 means no list was obtained: the object is destroyed at
                        // once and the rest of setup is skipped.
                        if (c.A1 == c.V0) {
                            c.V0 = c.A1 << 1;
                            c.A0 = c.S2;
                            c.RA = 2149389048u;
                            DestroyEntity_rno0(c, m);
                            entityDestroyed = true;
                            break;
                        }
                        // Computes index*52 with shifts and adds: ((i*3)*4 + i)*4 = 52i. Index 2
                        // gives 104, so S0 points at record 2 of a table of 52-byte records.
                        c.V0 = c.A1 << 1;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.S0 = c.V0 + c.V1;
                        // A0 becomes a cursor into a byte table, and each list node consumes 8
                        // bytes of it.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 13028u;
                        c.V0 = mem.ReadU32(c.S2 + 52u);
                        c.V1 = 8388608u;
                        // The index is kept at +100 and the first node at +124; every later state
                        // that walks the list starts from +124.
                        mem.WriteU32(c.S2 + 100u, c.A1);
                        mem.WriteU32(c.S2 + 124u, c.S0);
                        // Bit 0x800000 is set in the word at +52 on both branches, whether or not
                        // the first node is null.
                        c.V0 = c.V0 | c.V1;
                        if (c.S0 == 0u) {
                            mem.WriteU32(c.S2 + 52u, c.V0);
                        } else {
                            mem.WriteU32(c.S2 + 52u, c.V0);
                            c.A2 = 19u;
                            c.A1 = 562u;
                            c.V1 = 8u;
                            // Walks the list through the word at offset 0 of each node until it
                            // reads zero. Each node gets 19 at +26, 562 at +14 and 8 at +50, plus
                            // 8 bytes copied in order from the cursor to +12, +13, +24, +25, +36,
                            // +37, +48 and +49.
                            while (true) {
                                // Polls pending interrupts once per iteration, as each loop in
                                // these methods does.
                                Interrupts.Poll(c, m);
                                mem.WriteU16(c.S0 + 26u, (ushort)(c.A2));
                                mem.WriteU16(c.S0 + 14u, (ushort)(c.A1));
                                c.V0 = mem.ReadU8(c.A0);
                                c.A0 = c.A0 + 1u;
                                mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0);
                                c.A0 = c.A0 + 1u;
                                mem.WriteU8(c.S0 + 13u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0);
                                c.A0 = c.A0 + 1u;
                                mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0);
                                c.A0 = c.A0 + 1u;
                                mem.WriteU8(c.S0 + 25u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0);
                                c.A0 = c.A0 + 1u;
                                mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0);
                                c.A0 = c.A0 + 1u;
                                mem.WriteU8(c.S0 + 37u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0);
                                c.A0 = c.A0 + 1u;
                                mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0);
                                mem.WriteU16(c.S0 + 50u, (ushort)(c.V1));
                                mem.WriteU8(c.S0 + 49u, (byte)(c.V0));
                                c.S0 = mem.ReadU32(c.S0 + 0u);
                                if (c.S0 == 0u) {
                                    break;
                                }
                                // The cursor's eighth increment happens here or after the loop,
                                // keeping the 8-byte stride per node.
                                c.A0 = c.A0 + 1u;
                            }
                            c.A0 = c.A0 + 1u;
                        }
                        // Ends setup: +130 = 64, +128 = 0, and state 21 is stored, so the next
                        // call reads table entry 21.
                        c.V0 = 64u;
                        mem.WriteU16(c.S2 + 130u, (ushort)(c.V0));
                        c.V0 = 21u;
                        mem.WriteU16(c.S2 + 128u, (ushort)(0u));
                        mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
                        break;
                    case 0x801d0eb0u:
                        // The byte at +168 only decides which pair goes first (S1, S3) and which
                        // goes second (S5, S4); in both branches the child at +376 is paired with
                        // +132 and the child at +188 with +128.
                        c.V0 = mem.ReadU8(c.S2 + 168u);
                        if (c.V0 != 0u) {
                            c.S1 = c.S2 + 376u;
                            c.S3 = c.S2 + 132u;
                            c.S5 = c.S2 + 188u;
                            c.S4 = c.S2 + 128u;
                        } else {
                            c.S1 = c.S2 + 376u;
                            c.S1 = c.S2 + 188u;
                            c.S3 = c.S2 + 128u;
                            c.S5 = c.S2 + 376u;
                            c.S4 = c.S2 + 132u;
                        }
                        // States 17, 16 and 18 each run a helper on the first pair, and its result
                        // in S0 decides below whether the order flips. State 17 passes at SP+16 a
                        // pointer to the halfword pair (10, 64), state 16 passes (8, 32), and
                        // state 18 calls func_801CFB20 without it.
                        c.V1 = mem.ReadU16(c.S2 + 44u);
                        c.V0 = 17u;
                        if (c.V1 == c.V0) {
                            c.V0 = (uint)((int)c.V1 < 18 ? 1 : 0);
                            c.A0 = c.S1;
                            c.A1 = c.S3;
                            c.A2 = c.S5;
                            c.A3 = c.S4;
                            c.V0 = 10u;
                            mem.WriteU16(c.SP + 64u, (ushort)(c.V0));
                            c.V0 = 64u;
                            mem.WriteU16(c.SP + 66u, (ushort)(c.V0));
                            c.V0 = c.SP + 64u;
                            mem.WriteU32(c.SP + 16u, c.V0);
                            c.RA = 2149388104u;
                            func_801CF7D0(c, m);
                            c.S0 = c.V0;
                            c.A0 = c.S2;
                        } else {
                            c.V0 = (uint)((int)c.V1 < 18 ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = 16u;
                                c.V0 = 18u;
                                c.A1 = c.S3;
                                if (c.V1 == c.V0) {
                                    c.A0 = c.S1;
                                    c.A2 = c.S5;
                                    c.A3 = c.S4;
                                    c.RA = 2149388176u;
                                    func_801CFB20(c, m);
                                    c.S0 = c.V0;
                                }
                                c.A0 = c.S2;
                            } else {
                                c.V0 = 16u;
                                c.A1 = c.S3;
                                if (c.V1 == c.V0) {
                                    c.A0 = c.S1;
                                    c.A2 = c.S5;
                                    c.A3 = c.S4;
                                    c.V0 = 8u;
                                    mem.WriteU16(c.SP + 64u, (ushort)(c.V0));
                                    c.V0 = 32u;
                                    mem.WriteU16(c.SP + 66u, (ushort)(c.V0));
                                    c.V0 = c.SP + 64u;
                                    mem.WriteU32(c.SP + 16u, c.V0);
                                    c.RA = 2149388152u;
                                    func_801CF7D0(c, m);
                                    c.S0 = c.V0;
                                }
                                c.A0 = c.S2;
                            }
                        }
                        // func_801CF380 gets the object, the first pair and the list head from
                        // +124. Its result becomes the fourth argument of func_801CF24C on the
                        // second pair, so these two calls must stay in this order.
                        c.A1 = c.S1;
                        c.A3 = mem.ReadU32(c.S2 + 124u);
                        c.A2 = c.S3;
                        c.RA = 2149388200u;
                        func_801CF380(c, m);
                        c.A0 = c.S2;
                        c.A1 = c.S5;
                        c.A2 = c.S4;
                        c.A3 = c.V0;
                        c.RA = 2149388220u;
                        func_801CF24C(c, m);
                        c.A0 = 2u;
                        c.RA = 2149388228u;
                        func_801CFD70(c, m);
                        c.V0 = 1u;
                        // A nonzero helper result sets +174 to 1, clears +170 and toggles +168
                        // with XOR 1, so the next frame runs the pairs in swapped order. A zero
                        // result only clears +174.
                        if (c.S0 == 0u) {
                            mem.WriteU8(c.S2 + 174u, (byte)(0u));
                        } else {
                            c.V1 = mem.ReadU8(c.S2 + 168u);
                            mem.WriteU8(c.S2 + 174u, (byte)(c.V0));
                            mem.WriteU8(c.S2 + 170u, (byte)(0u));
                            c.V1 = c.V1 ^ 1u;
                            mem.WriteU8(c.S2 + 168u, (byte)(c.V1));
                        }
                        // Halves the signed value at +128, rounding toward zero: adding the sign
                        // bit before the arithmetic shift turns -3 into (-3+1)>>1 = -1 and 5 into
                        // 2. The result goes to +30.
                        c.V0 = mem.ReadU16(c.S2 + 128u);
                        c.V0 = c.V0 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.V0 >> 31;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = (uint)((int)c.V1 >> 1);
                        mem.WriteU16(c.S2 + 30u, (ushort)(c.V1));
                        break;
                    // Clears +171 and makes the same pairing choice, then chains two calls of one
                    // helper, with the first result passed as A3 of the second. State 21 uses
                    // func_801CF24C; any other state sharing this body uses func_801CF380.
                    case 0x801d100cu:
                        c.V0 = mem.ReadU8(c.S2 + 168u);
                        mem.WriteU8(c.S2 + 171u, (byte)(0u));
                        if (c.V0 != 0u) {
                            c.S1 = c.S2 + 376u;
                            c.S3 = c.S2 + 132u;
                            c.S5 = c.S2 + 188u;
                            c.S4 = c.S2 + 128u;
                        } else {
                            c.S1 = c.S2 + 188u;
                            c.S3 = c.S2 + 128u;
                            c.S5 = c.S2 + 376u;
                            c.S4 = c.S2 + 132u;
                        }
                        c.V0 = 21u;
                        c.V1 = mem.ReadU16(c.S2 + 44u);
                        c.S0 = mem.ReadU32(c.S2 + 124u);
                        if (c.V1 != c.V0) {
                            c.A0 = c.S2;
                            c.A1 = c.S1;
                            c.A2 = c.S3;
                            c.A3 = c.S0;
                            c.RA = 2149388432u;
                            func_801CF380(c, m);
                            c.A0 = c.S2;
                            c.A1 = c.S5;
                            c.A2 = c.S4;
                            c.A3 = c.V0;
                            c.RA = 2149388452u;
                            func_801CF380(c, m);
                        } else {
                            c.A0 = c.S2;
                            c.A1 = c.S1;
                            c.A2 = c.S3;
                            c.A3 = c.S0;
                            c.RA = 2149388388u;
                            func_801CF24C(c, m);
                            c.A0 = c.S2;
                            c.A1 = c.S5;
                            c.A2 = c.S4;
                            c.A3 = c.V0;
                            c.RA = 2149388408u;
                            func_801CF24C(c, m);
                        }
                        c.A0 = 2u;
                        c.RA = 2149388460u;
                        func_801CFD70(c, m);
                        break;
                    case 0x801d10b4u:
                        // The first call only increments the counter at +46. Once it is nonzero,
                        // every call sets +171, clears +86 and sets bit 0x8 at +50 of every list
                        // node.
                        c.V0 = mem.ReadU16(c.S2 + 46u);
                        if (c.V0 != 0u) {
                            c.V0 = 1u;
                            c.S0 = mem.ReadU32(c.S2 + 124u);
                            mem.WriteU8(c.S2 + 171u, (byte)(c.V0));
                            mem.WriteU16(c.S2 + 86u, (ushort)(0u));
                            while (c.S0 != 0u) {
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU16(c.S0 + 50u);
                                c.V0 = c.V0 | 8u;
                                mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                                c.S0 = mem.ReadU32(c.S0 + 0u);
                            }
                        } else {
                            c.V0 = 1u;
                            c.V0 = mem.ReadU16(c.S2 + 46u);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                        }
                        break;
                    case 0x801d1108u:
                        // Sub-states are driven by the counter at +46, which advances 0, 1, 2, 3;
                        // any other value does nothing here.
                        c.V1 = mem.ReadU16(c.S2 + 46u);
                        c.V0 = 1u;
                        // Sub-state 1 waits until the byte 580 bytes before the object is nonzero,
                        // then sets +172 and advances.
                        if (c.V1 == c.V0) {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            c.V0 = mem.ReadU8(c.S2 - 580u);
                            c.V1 = 1u;
                            if (c.V0 != 0u) {
                                c.V0 = mem.ReadU16(c.S2 + 46u);
                                mem.WriteU8(c.S2 + 172u, (byte)(c.V1));
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                            }
                            break;
                        }
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.S1 = c.S2 + 188u;
                            // Sub-state 0 runs two passes: first on +188 with +128, then on +376
                            // with +132. A pass calls func_801CF24C when the signed halfword at
                            // +128 of that child is zero, and func_801CF380 otherwise. Each result
                            // becomes A3 of the next pass, starting from the list head.
                            if (c.V1 == 0u) {
                                c.S3 = c.S2 + 128u;
                                c.S0 = mem.ReadU32(c.S2 + 124u);
                                c.S4 = 0u;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    c.V0 = (uint)((int)(short)mem.ReadU16(c.S1 + 128u));
                                    c.A0 = c.S2;
                                    c.A1 = c.S1;
                                    c.A2 = c.S3;
                                    c.A3 = c.S0;
                                    if (c.V0 == 0u) {
                                        c.RA = 2149388688u;
                                        func_801CF24C(c, m);
                                    } else {
                                        c.RA = 2149388664u;
                                        func_801CF380(c, m);
                                    }
                                    c.S0 = c.V0;
                                    c.S1 = c.S2 + 376u;
                                    c.S4 = c.S4 + 1u;
                                    c.V0 = ((int)c.S4 < 2 ? 1u : 0u);
                                    if (c.V0 == 0u) {
                                        break;
                                    }
                                    c.S3 = c.S2 + 132u;
                                }
                                c.S3 = c.S2 + 132u;
                                c.A0 = 2u;
                                c.RA = 2149388720u;
                                func_801CFD70(c, m);
                                // After func_801CFD70(2), calls the global function pointer with
                                // the object's signed position (+2, and +6 plus 24), the output
                                // buffer at SP+24 and 0.
                                c.A2 = c.SP + 24u;
                                c.A3 = 0u;
                                c.A0 = (uint)((int)(short)mem.ReadU16(c.S2 + 2u));
                                c.A1 = (uint)((int)(short)mem.ReadU16(c.S2 + 6u));
                                c.V0 = 2147745792u;
                                c.V0 = mem.ReadU32(c.V0 - 14404u);
                                c.A1 = c.A1 + 24u;
                                c.RA = 2149388756u;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = mem.ReadU32(c.SP + 24u);
                                // Bit 0 of the first output word gates the advance. When it is
                                // set, the byte 393 bytes before the object becomes 1,
                                // RNO0_PlaySfxPositional is called with 1619 in A0 and sub-state 2
                                // follows; when clear, the same probe repeats next frame.
                                c.V0 = c.V0 & 1u;
                                c.A0 = 1619u;
                                if (c.V0 != 0u) {
                                    c.V0 = 1u;
                                    mem.WriteU8(c.S2 - 393u, (byte)(c.V0));
                                    c.RA = 2149388788u;
                                    RNO0_PlaySfxPositional(c, m);
                                    c.V0 = mem.ReadU16(c.S2 + 46u);
                                    c.V0 = c.V0 + 1u;
                                    mem.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                                }
                            }
                            break;
                        }
                        c.V0 = 2u;
                        // Sub-state 2 clears +86 and asks RNO0_AllocEntity for a free record
                        // between two fixed addresses 6016 bytes apart. If it gets one, it creates
                        // it from this object with +48 = 3 and this object's +36 copied. +171 is
                        // set and the counter advances even when allocation fails.
                        if (c.V1 == c.V0) {
                            c.V0 = 3u;
                            mem.WriteU16(c.S2 + 86u, (ushort)(0u));
                            c.A0 = 2148007936u;
                            c.A0 = c.A0 - 10152u;
                            c.A1 = c.A0 + 6016u;
                            c.RA = 2149388848u;
                            RNO0_AllocEntity(c, m);
                            c.S1 = c.V0;
                            c.A0 = 2u;
                            if (c.S1 != 0u) {
                                c.A1 = c.S2;
                                c.A2 = c.S1;
                                c.RA = 2149388872u;
                                RNO0_CreateEntityFromEntity(c, m);
                                c.V0 = 3u;
                                mem.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                                c.V0 = mem.ReadU16(c.S2 + 36u);
                                mem.WriteU16(c.S1 + 36u, (ushort)(c.V0));
                            }
                            c.V0 = mem.ReadU16(c.S2 + 46u);
                            c.V1 = 1u;
                            mem.WriteU8(c.S2 + 171u, (byte)(c.V1));
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                            break;
                        }
                        c.V0 = 3u;
                        if (c.V1 != c.V0) {
                            break;
                        }
                        // Sub-state 3 spawns one object per list node whose +50 lacks bit 0x8,
                        // placing it at the node's +8 and +10 values with +48 = 1. Afterwards this
                        // object is destroyed, even if the list is empty.
                        c.S0 = mem.ReadU32(c.S2 + 124u);
                        if (c.S0 != 0u) {
                            c.S3 = 2148007936u;
                            c.S3 = c.S3 - 10152u;
                            do {
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU16(c.S0 + 50u);
                                c.V0 = c.V0 & 8u;
                                c.A0 = c.S3;
                                if (c.V0 == 0u) {
                                    c.A1 = c.S3 + 6016u;
                                    c.RA = 2149388968u;
                                    RNO0_AllocEntity(c, m);
                                    c.S1 = c.V0;
                                    c.A0 = 2u;
                                    if (c.S1 != 0u) {
                                        c.A1 = c.S1;
                                        c.RA = 2149388988u;
                                        RNO0_CreateEntityFromCurrentEntity(c, m);
                                        c.V0 = mem.ReadU16(c.S0 + 8u);
                                        mem.WriteU16(c.S1 + 2u, (ushort)(c.V0));
                                        c.V1 = mem.ReadU16(c.S0 + 10u);
                                        c.V0 = 1u;
                                        mem.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                                        mem.WriteU16(c.S1 + 6u, (ushort)(c.V1));
                                    }
                                    // The node's whole halfword at +50 is overwritten with 8, and
                                    // this happens even when allocation failed.
                                    c.V0 = 8u;
                                    mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                                }
                                c.S0 = mem.ReadU32(c.S0 + 0u);
                            } while (c.S0 != 0u);
                        }
                        c.A0 = c.S2;
                        c.RA = 2149389048u;
                        DestroyEntity_rno0(c, m);
                        entityDestroyed = true;
                        break;
                    // Case with no work; it falls straight to the shared tail.
                    case 0x801d1300u:
                        break;
                    // For any other table word, that address is called through the dispatcher and
                    // the method returns at once, without running the tail or the register
                    // restores below.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Copies the halfword at +20 to offset 20 of the records at +188, +376 and +940.
            if (!entityDestroyed) {
                c.V0 = mem.ReadU16(c.S2 + 20u);
                c.V1 = mem.ReadU16(c.S2 + 20u);
                c.A0 = mem.ReadU16(c.S2 + 20u);
                c.A1 = mem.ReadU8(c.S2 + 171u);
                mem.WriteU16(c.S2 + 208u, (ushort)(c.V0));
                mem.WriteU16(c.S2 + 396u, (ushort)(c.V1));
                mem.WriteU16(c.S2 + 960u, (ushort)(c.A0));
                // While +171 is clear, the record 752 bytes before the object takes the same
                // position (+2, +6), and the record at +940 takes it with 13 subtracted from the
                // +6 value. The list-marking state and sub-state 2 set +171, which stops these
                // writes.
                if (c.A1 == 0u) {
                    c.V1 = mem.ReadU16(c.S2 + 2u);
                    c.A0 = mem.ReadU16(c.S2 + 6u);
                    c.V0 = mem.ReadU16(c.S2 + 6u);
                    c.A1 = mem.ReadU16(c.S2 + 2u);
                    c.V0 = c.V0 - 13u;
                    mem.WriteU16(c.S2 - 750u, (ushort)(c.V1));
                    mem.WriteU16(c.S2 - 746u, (ushort)(c.A0));
                    mem.WriteU16(c.S2 + 942u, (ushort)(c.A1));
                    mem.WriteU16(c.S2 + 946u, (ushort)(c.V0));
                }
            }
            c.RA = mem.ReadU32(c.SP + 96u);
            c.S5 = mem.ReadU32(c.SP + 92u);
            c.S4 = mem.ReadU32(c.SP + 88u);
            c.S3 = mem.ReadU32(c.SP + 84u);
            c.S2 = mem.ReadU32(c.SP + 80u);
            c.S1 = mem.ReadU32(c.SP + 76u);
            c.S0 = mem.ReadU32(c.SP + 72u);
            c.SP = c.SP + 104u;
        }
    }
}
