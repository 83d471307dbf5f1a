/*
 * Runs one frame of an entity's state machine. The entity pointer arrives in A0 and stays in S1
 * for the whole call. The halfword at +44 is the state: it selects a handler address from a table
 * of seven words, and the switch matches that address to an inline block. Handlers move to other
 * states by writing +44, keep counters in the bytes at +124 and +125, and spawn child objects
 * through CreateEntityFromEntity_nz1. The pieces they spawn later destroy themselves. Callee-saved
 * registers S0–S4 and RA are spilled to a 40-byte stack frame on entry and restored before the
 * normal return.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static unsafe partial class SoTN_nz1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFlailGuard(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Reserves 40 bytes and stores RA and S0–S4 at offsets 16–36, so the handlers can use
        // those registers and the caller gets them back at the epilogue.
        c.SP = c.SP - 40;
        mem.WriteU32(c.SP + 20, c.S1);
        // S1 holds the entity base for every field access below, because A0 is overwritten by call
        // arguments later.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 36, c.RA);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        // If bit 0x100 of the flags word at +52 is set while the state is below 4, the entity
        // plays sound 1577 and jumps straight to state 4. A state of 4 or above is left alone.
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 < 4 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 1577;
                c.RA = 2149313768;
                PlaySfxPositional_nz1(c, m);
                c.V0 = 4;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
        }
        // Re-reads the state, since the block above may have just changed it.
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V1 < 7 ? 1u : 0u;
        // States 7 and above match no handler; only V0 is changed before control falls through to
        // the epilogue.
        if (c.V0 == 0)
        {
            // Path B: state >= 7
            c.V0 = c.V1 << 2;
        }
        else
        {
            // Path A: state < 7 — jump table
            c.V0 = ((uint)c.V1) << 2; 
            // The table entry is at 0x801A5C7C + state*4; for example, state 3 reads the word at
            // 0x801A5C88.
            c.At = 0x801A0000;
            c.At = (uint)((int)(c.At) + (int)(c.V0));
            c.V0 = mem.ReadU32(c.At + 0x5C7C);
            // Each case label is a handler address that a table entry can hold, so the loaded word
            // decides which inline block runs.
            switch (c.V0)
            {
                case 2149313820:
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 3168;
                    c.RA = 2149313836;
                    InitializeEntity_nz1(c, m);
                    c.V0 = 2;
                    mem.WriteU16(c.S1 + 18, (ushort)c.V0);
                    c.RA = 2149313848;
                    // Bit 0 of this call's result is inverted into +20: an even result stores 1
                    // and an odd one stores 0. A later handler copies this into +125 as the
                    // starting direction.
                    Dispatcher.Call(c, m, 2149252748);
                    c.A0 = 71;
                    c.A1 = c.S1;
                    c.A2 = c.S1 + 188;
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.RA = 2149313876;
                    // Spawns object 71 from this entity into the slot at +188. The handler that
                    // spawns the eight pieces destroys that slot along with this entity.
                    CreateEntityFromEntity_nz1(c, m);
                    c.V0 = mem.ReadU8(c.S1 + 24);
                    c.V1 = 4;
                    // +16 becomes 4, and bit 0x10 is set in the byte at +24 while its other bits
                    // are kept.
                    mem.WriteU16(c.S1 + 16, (ushort)c.V1);
                    c.V0 = c.V0 | 16;
                    mem.WriteU8(c.S1 + 24, (byte)c.V0);
                    break;
                case 2149313900:
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 8676;
                    c.RA = 2149313916;
                    UnkCollisionFunc3_nz1(c, m);
                    c.RA = 2149313924;
                    GetDistanceToPlayerX_nz1(c, m);
                    // This comparison is signed: a distance of 80 or more leaves everything
                    // unchanged, and anything below 80 switches to state 2.
                    c.V0 = (int)c.V0 < 80 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 2;
                        break;
                    }
                    c.V0 = 2;
                    c.V1 = mem.ReadU8(c.S1 + 20);
                    // Entering state 2 clears the counter at +124 and seeds the direction byte
                    // +125 from +20.
                    mem.WriteU8(c.S1 + 124, (byte)0);
                    mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                    mem.WriteU8(c.S1 + 125, (byte)c.V1);
                    break;
                case 2149313956:
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 8616;
                    c.A1 = c.S1;
                    c.RA = 2149313972;
                    AnimateEntity_nz1(c, m);
                    // Each zero return from AnimateEntity_nz1 bumps the counter at +124, and four
                    // of them end this phase.
                    if(c.V0 == 0)
                    {
                        c.V0 = mem.ReadU8(c.S1 + 124);
                        c.V0 = c.V0 + 1;
                        mem.WriteU8(c.S1 + 124, (byte)c.V0);
                    }
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 82);
                    // While the halfword at +82 is zero, the halfword at +2 moves by 4. It moves
                    // down when +125 is nonzero and up when it is zero, so 100 becomes 96 or 104.
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU8(c.S1 + 125);
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 2);
                            c.V0 = c.V0 - 4;
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.S1 + 2);
                            c.V0 = c.V0 + 4;
                        }
                        mem.WriteU16(c.S1 + 2, (ushort)c.V0);
                    }
                    // Below 4 the handler just returns. At 4 it clears the counter and the
                    // halfwords at +80/+82, switches to state 3 and flips +125 between 0 and 1, so
                    // the next pass steps the other way.
                    c.V0 = mem.ReadU8(c.S1 + 124);
                    c.V0 = c.V0 < 4 ? 1u : 0u;
                    if(c.V0 != 0)
                    {
                        c.V1 = 3;
                        break;
                    }
                    c.V1 = 3;
                    c.V0 = mem.ReadU8(c.S1 + 125);
                    mem.WriteU8(c.S1 + 124, (byte)0);
                    mem.WriteU16(c.S1 + 80, (ushort)0);
                    mem.WriteU16(c.S1 + 82, (ushort)0);
                    mem.WriteU16(c.S1 + 44, (ushort)c.V1);
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU8(c.S1 + 125, (byte)c.V0);
                    break;
                case 2149314108:
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 8628;
                    c.A1 = c.S1;
                    c.RA = 2149314124;
                    AnimateEntity_nz1(c, m);
                    // A zero return clears +80/+82 and sends the state back to 2, so the checks
                    // below then see 0 and play nothing.
                    if (c.V0 != 0)
                    {
                        c.V0 = 2;
                    }
                    else
                    {
                        c.V0 = 2;
                        mem.WriteU16(c.S1 + 80, (ushort)0);
                        mem.WriteU16(c.S1 + 82, (ushort)0);
                        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                    }
                    // This 32-bit read spans both halfwords at +80 and +82. A value of 1 plays
                    // sound 1736 and a value of 3 plays sound 1722.
                    c.V1 = mem.ReadU32(c.S1 + 80);
                    c.V0 = 1;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 3;
                    }
                    else
                    {
                        c.V0 = 3;
                        c.A0 = 1736;
                        c.RA = 2149314168;
                        PlaySfxPositional_nz1(c, m);
                        c.V1 = mem.ReadU32(c.S1 + 80);
                        c.V0 = 3;
                    }
                    // After sound 1736, V1 was re-read from +80, so this test sees the word as it
                    // stands after that call.
                    if(c.V1 != c.V0)
                    {
                        break;
                    }
                    c.A0 = 1722;
                    c.RA = 2149314192;
                    PlaySfxPositional_nz1(c, m);
                    break;
                case 2149314200:
                    // Loop registers: S3 is the piece index 0–7, S2 is its byte offset into a
                    // table with 8 bytes per piece, and S4 is the start of the range passed to the
                    // call at 2149254028, which returns a pointer or zero.
                    c.S3 = 0;
                    c.S4 = 0x80080000;
                    c.S4 = c.S4 - 10152;
                    c.S2 = 0;

                    while (true)
                    {

                        Interrupts.Poll(c, m);
                        c.A0 = c.S4;
                        c.A1 = c.S4 + 6016;
                        c.RA = 2149314228;
                        Dispatcher.Call(c, m, 2149254028);
                        c.S0 = c.V0;
                        // A zero result skips this piece but the index still advances, so at most
                        // eight pieces are created.
                        if (c.S0 == 0)
                        {
                            c.A0 = 70;
                        }
                        else
                        {
                            c.A0 = 70;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149314252;
                            // Each piece is object 70 created from this entity. It gets its index
                            // at +48, state 5, and 0x80202000 OR-ed into its flags at +52.
                            CreateEntityFromEntity_nz1(c, m);
                            c.A0 = 0x80200000;
                            c.A0 = c.A0 | 8192;
                            c.V1 = mem.ReadU32(c.S0 + 52);
                            c.V0 = 5;
                            mem.WriteU16(c.S0 + 48, (ushort)c.S3);
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                            c.V1 = c.V1 | c.A0;
                            mem.WriteU32(c.S0 + 52, c.V1);
                            c.RA = 2149314288;
                            // An odd result stores the first table word into +8 unchanged, and an
                            // even one negates it. +12 always gets the negated second word; for
                            // example, piece 2 reads 2149056512+8560 and +8564.
                            Dispatcher.Call(c, m, 2149252748);
                            c.V0 = c.V0 & 1;
                            if(c.V0 == 0)
                            {
                                c.At = 2149056512;
                                c.At = c.At + c.S2;
                                c.V0 = mem.ReadU32(c.At + 8544);
                                c.V0 = 0 - c.V0;
                            }
                            else
                            {
                                c.At = 2149056512;
                                c.At = c.At + c.S2;
                                c.V0 = mem.ReadU32(c.At + 8544);
                            }
                            mem.WriteU32(c.S0 + 8, c.V0);
                            c.At = 2149056512;
                            c.At = c.At + c.S2;
                            c.V0 = mem.ReadU32(c.At + 8548);
                            c.V0 = 0 - c.V0;
                            mem.WriteU32(c.S0 + 12, c.V0);
                            c.At = 2149056512;
                            c.At = c.At + c.S3;
                            // The per-piece byte at 8608+index becomes the piece's countdown at
                            // +124, which the falling handler decrements.
                            c.V0 = mem.ReadU8(c.At + 8608);
                            mem.WriteU8(c.S0 + 124, (byte)c.V0);

                        }
                        c.S3 = c.S3 + 1;
                        c.V0 = (int)c.S3 < 8 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 8;
                    }

                    c.S2 = c.S2 + 8;

                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149314416;
                    // After the loop, one more object of type 2 is requested and, if it is
                    // created, gets 3 at +48.
                    Dispatcher.Call(c, m, 2149254028);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 2;

                    } else
                    {
                        c.A0 = 2;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149314440;
                        CreateEntityFromEntity_nz1(c, m);
                        c.V0 = 3;
                        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }
                    // Destroys the companion at +188 and then the entity itself.
                    c.A0 = c.S1 + 188;
                    c.RA = 2149314456;
                    DestroyEntity_nz1(c, m);
                    c.A0 = c.S1;
                    c.RA = 2149314784;
                    DestroyEntity_nz1(c, m);
                    break;
                case 2149314464:
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 3168;
                    c.RA = 2149314480;
                    // This handler puts the piece in state 6, clears +60, sets +86 to +48 plus 8
                    // (piece 3 gets 11) and ORs 0x80202000 into +52.
                    InitializeEntity_nz1(c, m);
                    c.A0 = 0x80200000;
                    c.V0 = 6;
                    mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    c.V1 = mem.ReadU32(c.S1 + 52);
                    c.A0 = c.A0 | 8192;
                    mem.WriteU16(c.S1 + 60, (ushort)0);
                    c.V0 = c.V0 + 8;
                    c.V1 = c.V1 | c.A0;
                    mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                    mem.WriteU32(c.S1 + 52, c.V1);
                    break;
                case 2149314528:
                    c.RA = 2149314536;
                    // Each call moves the piece, adds 16384 to the word at +12 and decrements the
                    // byte countdown at +124.
                    MoveEntity_nz1(c, m);
                    c.V0 = mem.ReadU8(c.S1 + 124);
                    c.V1 = mem.ReadU32(c.S1 + 12);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 + 16384;
                    mem.WriteU8(c.S1 + 124, (byte)c.V0);
                    c.V0 = c.V0 & 255;
                    mem.WriteU32(c.S1 + 12, c.V1);
                    c.V1 = 255;
                    // The piece finishes only when the countdown wraps from 0 to 255. A start of 2
                    // finishes on the third call, and a start of 0 on the first.
                    if(c.V0 != c.V1)
                    {
                        break;
                    }
                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149314592;
                    Dispatcher.Call(c, m, 2149254028);
                    c.S0 = c.V0;
                    if(c.S0 == 0)
                    {
                        c.A0 = 2;
                    }
                    else
                    {
                        c.A0 = 2;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149314616;
                        CreateEntityFromEntity_nz1(c, m);
                        c.V0 = 1;
                        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 20);
                        if(c.V0 != 0)
                        {
                            // The table offset is (+86 − 8) * 4, which is the piece index * 4;
                            // piece 3 reads the halfwords at 8656 and 8658. A nonzero +20
                            // subtracts the first from +2 and zero adds it, while the second is
                            // always added to +6.
                            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
                            c.V1 = mem.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 - 8;
                            c.V0 = c.V0 << 2;
                            c.At = 2149056512;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU16(c.At + 8644);
                            c.V1 = c.V1 - c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
                            c.V1 = mem.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 - 8;
                            c.V0 = c.V0 << 2;
                            c.At = 2149056512;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU16(c.At + 8644);
                            c.V1 = c.V1 + c.V0;
                        }
                        mem.WriteU16(c.S0 + 2, (ushort)c.V1);
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
                        c.V1 = mem.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 - 8;
                        c.V0 = c.V0 << 2;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 8646);
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V1);
                    }
                    // Calls the function whose address is stored at 0x80040000−14372 with argument
                    // 1621, then destroys the piece.
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1621;
                    c.RA = 2149314776;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.RA = 2149314784;
                    DestroyEntity_nz1(c, m);
                    break;
                default:
                    // A table word that matches no case is called through the dispatcher, and the
                    // method returns at once without the register restore below.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Restores the callee-saved registers and releases the 40-byte frame, mirroring the
        // prologue.
        c.RA = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }
}
