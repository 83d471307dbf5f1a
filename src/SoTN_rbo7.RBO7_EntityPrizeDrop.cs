/*
 * Runs one frame of a dropped-prize entity whose base address arrives in A0, with machine
 * registers held in the CpuContext and all game state read and written through PSMemory. Shared
 * prologue logic first animates the entity, may force the step to 5, and sets +0x16, then uses the
 * step field at +0x2C to pick a handler from an eight-entry address table. Heart, subweapon and
 * life-vessel style prizes go through init, ground check, fall, wait, blink and collect.
 * Relic-style handlers reserve a slot in a 32-entry table and drive a 52-byte record. They finish
 * through their own epilogue, which restores S0–S5 and RA from SP+64..SP+88 and releases 96 bytes.
 * The low 15 bits of +0x30, kept in S1, select behaviour in almost every handler.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_rbo7
{
    /// <summary>
    /// Register convention: A0 carries the entity base on entry, and callees receive arguments in
    /// A0–A3. Callees that probe the ground fill a result buffer at SP+16 that stays live until the
    /// handler returns.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO7_EntityPrizeDrop(CpuContext c, IMemory m) {PSMemory memory = (PSMemory)m;
// Saves S0, S1 and RA at SP+0x48/0x4C/0x50; Epilogue reads them back from the same offsets (72,
// 76, 80) before popping the 88 bytes.
c.SP = c.SP - 88u;
memory.WriteU32(c.SP + 0x48u, c.S0);
// S0 keeps the entity base for the rest of the call; every field offset below is relative to it.
c.S0 = c.A0;
memory.WriteU32(c.SP + 0x50u, c.RA);
memory.WriteU32(c.SP + 0x4Cu, c.S1);
c.V0 = memory.ReadU16(c.S0 + 0x30u);
c.V1 = memory.ReadU16(c.S0 + 0x2Cu);
// With step 0 no animation runs. Otherwise the prize index picks a pointer from the word table at
// 0x80180F70, passed in A0 with the entity in A1; for example, index 3 reads the word at
// 0x80180F7C.
if (c.V1 == 0u)
{
    c.S1 = c.V0 & 0x7FFFu;
} else {
    c.S1 = c.V0 & 0x7FFFu;
    c.V0 = c.S1 << 2;
    c.At = 0x80180000u;
    c.At = c.At + c.V0;
    c.A0 = memory.ReadU32(c.At + 0xF70u);
    c.A1 = c.S0;
    c.RA = 0x8019AD4Cu;
    RBO7_AnimateEntity(c, m);
}
c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
// The unsigned subtract-and-compare accepts only steps 2, 3 and 4: step 3 gives 1 < 3, while step
// 1 wraps to 0xFFFFFFFF and fails.
c.V0 = c.V0 - 2u;
c.V0 = c.V0 < 3u ? 1u : 0u;
if (c.V0 != 0u)
{
    // A nonzero byte at +0x48 forces the step to 5 while the entity is in steps 2–4.
    c.V0 = memory.ReadU8(c.S0 + 0x48u);
    if (c.V0 == 0u)
    {
        c.V0 = 5u;
    } else {
        c.V0 = 5u;
        memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
    }
}
// +0x16 is cleared on every path. It becomes 0x815F only when byte +0x6D is at least 24, bit 1 of
// the global word at 0x8003C8C4 is clear, and the whole +0x30 halfword equals 1.
c.V0 = memory.ReadU8(c.S0 + 0x6Du);
c.V0 = c.V0 < 24u ? 1u : 0u;
if (c.V0 != 0u)
{
    memory.WriteU16(c.S0 + 0x16u, (ushort)0);
} else {
    memory.WriteU16(c.S0 + 0x16u, (ushort)0);
    // 2147745792 is 0x80040000; many globals here are addressed as negative offsets from it, for
    // example 0x8003C8C4.
    c.V0 = 2147745792u;
    c.V0 = memory.ReadU32(c.V0 - 0x373Cu);
    c.V0 = c.V0 & 2u;
    if (c.V0 != 0u)
    {
        c.V0 = 1u;
    } else {
        c.V0 = 1u;
        c.V1 = memory.ReadU16(c.S0 + 0x30u);
        if (c.V1 == c.V0)
        {
            c.V0 = 0x815Fu;
        } else {
            c.V0 = 0x815Fu;
            memory.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
        }
    }
}
c.V1 = memory.ReadU16(c.S0 + 0x2Cu);
c.V0 = c.V1 < 8u ? 1u : 0u;
// Steps 8 and above fall straight to Epilogue. Lower steps read a handler address from the word
// table at 0x80193540 + step*4; step 2 reads 0x80193548.
if (c.V0 == 0u)
{
    c.V0 = c.V1 << 2;
} else {
    c.V0 = c.V1 << 2;
    c.At = 2149122048u;
    c.At = c.At + c.V0;
    c.V0 = memory.ReadU32(c.At + 13632u);
    uint switchVar1 = c.V0;
    // Each known handler address maps to a label below. Any other address is run through
    // Dispatcher.Call, which returns immediately without passing through Epilogue.
    if (switchVar1 <= 2149167340u)
    {
        if (switchVar1 <= 2149166880u)
        {
            if (switchVar1 == 2149166564u)
            {
                goto StateInit;
            }
            if (switchVar1 == 2149166712u)
            {
                goto StateCheckGround;
            }
            if (switchVar1 == 2149166880u)
            {
                goto StateFall;
            }
        }
        else {
            if (switchVar1 == 2149167188u)
            {
                goto StateWait;
            }
            if (switchVar1 == 2149167284u)
            {
                goto StateBlink;
            }
            if (switchVar1 == 2149167340u)
            {
                goto StateCollect;
            }
        }
    }
    else if (switchVar1 <= 2149169144u)
    {
        if (switchVar1 == 2149167508u)
        {
            goto StateSpecial;
        }
        if (switchVar1 == 2149169056u)
        {
            goto RelicInit;
        }
        if (switchVar1 == 2149169144u)
        {
            goto RelicCheckGround;
        }
    }
    else if (switchVar1 <= 2149169924u)
    {
        if (switchVar1 == 2149169696u)
        {
            goto RelicFall;
        }
        if (switchVar1 == 2149169924u)
        {
            goto RelicWait;
        }
    }
    else {
        if (switchVar1 == 2149170032u)
        {
            goto RelicBlink;
        }
        if (switchVar1 == 2149170144u)
        {
            goto RelicCollect;
        }
    }
    Dispatcher.Call(c, m, c.V0); return;
// Initialises the entity from the descriptor at 0x801803C0, clears byte +0x18, and sets +0x24 to
// the halfword at 0x80097408 minus 20.
StateInit:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 960u;
    c.RA = 2149166580u;
    RBO7_InitializeEntity(c, m);
    c.V0 = 2148073472u;
    c.V0 = memory.ReadU16(c.V0 + 29704u);
    memory.WriteU8(c.S0 + 0x18u, (byte)0);
    c.V0 = c.V0 - 20u;
    memory.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
    c.V0 = c.S1 < 24u ? 1u : 0u;
    // A prize index of 24 or more is reset to 0 in both S1 and the +0x30 field, so later handlers
    // only see indices 0–23.
    if (c.V0 != 0u)
    {
        c.V0 = c.S1 - 14u;
    } else {
        c.V0 = c.S1 - 14u;
        memory.WriteU16(c.S0 + 0x30u, (ushort)0);
        c.S1 = 0u;
        c.V0 = c.S1 - 14u;
    }
    // Unsigned test for indices 14–22: S1 = 16 gives 2 < 9, while S1 = 10 wraps and fails.
    c.V0 = c.V0 < 9u ? 1u : 0u;
    if (c.V0 == 0u)
    {
        c.A0 = c.S1 & 65535u;
    } else {
        c.A0 = c.S1 & 65535u;
        c.V0 = 2148073472u;
        // The word at 0x80097BFC, doubled, indexes the halfword table at 0x80180F0C. When the
        // prize index equals that entry, +0x30 is rewritten to 1 and A0 becomes 1.
        c.V0 = memory.ReadU32(c.V0 + 31740u);
        c.V0 = c.V0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = memory.ReadU16(c.At + 3852u);
        if (c.S1 != c.V0)
        {
            c.S1 = 1u;
        } else {
            c.S1 = 1u;
            memory.WriteU16(c.S0 + 0x30u, (ushort)c.S1);
            c.A0 = c.S1 & 65535u;
        }
    }
    // Byte +0x46 is set to 4 only when the resulting A0 is 0 or 2; every other value leaves it
    // untouched.
    if (c.A0 == 0u)
    {
        c.V0 = 2u;
    } else {
        c.V0 = 2u;
        if (c.A0 != c.V0)
        {
            goto Epilogue;
        }
    }
    c.V0 = 4u;
    memory.WriteU8(c.S0 + 0x46u, (byte)c.V0);
    goto Epilogue;
// Probes the terrain through the function pointer at 0x8003C7BC, with sign-extended x (+0x2) in
// A0, y (+0x6) in A1, the SP+16 buffer in A2 and 0 in A3; the first buffer word returns flag bits.
StateCheckGround:
    c.A2 = c.SP + 16u;
    c.A0 = (uint)(short)memory.ReadU16(c.S0 + 0x2u);
    c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0x6u);
    c.V0 = 2147745792u;
    c.V0 = memory.ReadU32(c.V0 - 0x3844u);
    c.A3 = 0u;
    c.RA = 2149166744u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = memory.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 7u;
    // If any of the low three flag bits is set, the entity goes to the same routine DestroyPrize
    // calls. Otherwise the step advances.
    if (c.V0 != 0u)
    {
        c.A0 = c.S0;
        c.RA = 2149166772u;
        Dispatcher.Call(c, m, 2149159660u);
    } else {
        c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
        c.V1 = (uint)(short)memory.ReadU16(c.S0 + 0x94u);
        c.V0 = c.V0 + 1u;
        c.A2 = c.V1;
        // A nonzero +0x94 value n sets bit (n-1)&7 in the byte at 0x8003BF9C + ((n-1)>>3). For
        // example, n = 10 ORs mask 2 into 0x8003BF9D. Zero skips the update.
        if (c.V1 == 0u)
        {
            memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        } else {
            memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            c.A0 = c.A2 - 1u;
            c.A1 = c.A0 << 16;
            c.A1 = (uint)((int)c.A1 >> 19);
            c.A0 = c.A0 & 7u;
            c.V0 = 1u;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            c.V1 = memory.ReadU8(c.At - 0x4064u);
            c.V0 = c.V0 << (int)(c.A0 & 31u);
            c.V1 = c.V1 | c.V0;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            memory.WriteU8(c.At - 0x4064u, (byte)c.V1);
        }
    }
    // This runs whether or not the probe hit. Index 0 alone gets 0xFFFF0000 at +0x84 and 0x800 at
    // +0x88.
    if (c.S1 != 0u)
    {
        c.V0 = 4294901760u;
    } else {
        c.V0 = 4294901760u;
        memory.WriteU32(c.S0 + 0x84u, c.V0);
        c.V0 = 2048u;
        memory.WriteU16(c.S0 + 0x88u, (ushort)c.V0);
    }
    goto Epilogue;
// Only while the word at +0xC is negative does an extra probe at y-7 run; a hit on flag bits 0 or
// 2 zeroes +0xC.
StateFall:
    c.V0 = memory.ReadU32(c.S0 + 0xCu);
    if ((int)c.V0 >= 0)
    {
        c.A2 = c.SP + 16u;
    } else {
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(short)memory.ReadU16(c.S0 + 0x2u);
        c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0x6u);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 0x3844u);
        c.A1 = c.A1 - 7u;
        c.RA = 2149166928u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u)
        {
            memory.WriteU32(c.S0 + 0xCu, 0u);
        }
    }
    // After func_801996A0, a second probe at y+7 decides landing; its flags stay in the SP+16
    // buffer for both branches below.
    c.RA = 2149166960u;
    func_801996A0(c, m);
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.A0 = (uint)(short)memory.ReadU16(c.S0 + 0x2u);
    c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0x6u);
    c.V0 = 2147745792u;
    c.V0 = memory.ReadU32(c.V0 - 0x3844u);
    c.A1 = c.A1 + 7u;
    c.RA = 2149166996u;
    Dispatcher.Call(c, m, c.V0);
    // Nonzero indices land only if flag bits 0 or 2 are set and +0xC is positive. A landing zeroes
    // +0x8 and +0xC, sets timer +0x80 to 240, adds the halfword at SP+40 to y, and advances the
    // step. Otherwise RBO7_FallEntity runs. CheckFieldCollision with 0x80180FD0 and 2 runs in both
    // cases.
    if (c.S1 != 0u)
    {
        c.V0 = memory.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u)
        {
            c.V0 = memory.ReadU32(c.S0 + 0xCu);
            if ((int)c.V0 <= 0)
            {
                c.V0 = 240u;
            } else {
                c.V0 = 240u;
                memory.WriteU32(c.S0 + 0x8u, 0u);
                memory.WriteU32(c.S0 + 0xCu, 0u);
                c.A0 = (ushort)memory.ReadU16(c.SP + 40u);
                c.V1 = (ushort)memory.ReadU16(c.S0 + 0x2Cu);
                memory.WriteU8(c.S0 + 0x80u, (byte)c.V0);
                c.V0 = (ushort)memory.ReadU16(c.S0 + 0x6u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                memory.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
                goto CheckCollisionAfterFall;
            }
        }
        c.RA = 2149167092u;
        RBO7_FallEntity(c, m);
CheckCollisionAfterFall:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 4048u;
        c.A1 = 2u;
        c.RA = 2149167108u;
        RBO7_CheckFieldCollision(c, m); goto Epilogue;
    }
    // Index 0 lands on the flag bits alone with a 96-frame timer and skips the field collision
    // check. While airborne it moves through RBO7_PrizeDropFall instead.
    c.V0 = memory.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 5u;
    if (c.V0 == 0u)
    {
        c.V0 = 96u;
    } else {
        c.V0 = 96u;
        c.A0 = memory.ReadU16(c.SP + 40u);
        c.V1 = (ushort)memory.ReadU16(c.S0 + 0x2Cu);
        memory.WriteU8(c.S0 + 0x80u, (byte)c.V0);
        c.V0 = (ushort)memory.ReadU16(c.S0 + 0x6u);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 + c.A0;
        memory.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
        memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1); goto Epilogue;
    }
    c.RA = 2149167180u;
    RBO7_PrizeDropFall(c, m); goto Epilogue;
// RBO7_PrizeDropFall2 receives the 16-bit prize index each frame, even while bit 15 of +0x30 holds
// the timer below.
StateWait:
    c.S1 = c.S1 & 65535u;
    c.A0 = c.S1;
    c.RA = 2149167200u;
    RBO7_PrizeDropFall2(c, m);
    c.V0 = memory.ReadU16(c.S0 + 0x30u);
    c.V0 = c.V0 & 32768u;
    // Bit 15 of +0x30 freezes the +0x80 countdown, so the entity stays in this step until the bit
    // clears.
    if (c.V0 != 0u)
    {
        goto Epilogue;
    }
    c.V0 = memory.ReadU8(c.S0 + 0x80u);
    c.V0 = c.V0 - 1u;
    memory.WriteU8(c.S0 + 0x80u, (byte)c.V0);
    c.V0 = c.V0 & 255u;
    if (c.V0 != 0u)
    {
        goto Epilogue;
    }
    // When the timer reaches zero it reloads with 80 for nonzero indices or 64 for index 0, and
    // the step advances to blinking.
    if (c.S1 != 0u)
    {
        c.V0 = 80u;
    } else {
        c.V0 = 80u;
        c.V0 = 64u;
    }
    memory.WriteU8(c.S0 + 0x80u, (byte)c.V0);
    c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0); goto Epilogue;
StateBlink:
    c.A0 = c.S1;
    c.RA = 2149167292u;
    RBO7_PrizeDropFall2(c, m);
    c.V0 = memory.ReadU8(c.S0 + 0x80u);
    // Adding 255 and keeping eight bits decrements the timer. When it reaches zero the prize is
    // destroyed.
    c.V1 = c.V0 + 255u;
    c.V0 = c.V1;
    memory.WriteU8(c.S0 + 0x80u, (byte)c.V0);
    c.V0 = c.V0 & 255u;
    if (c.V0 == 0u)
    {
        c.V0 = c.V1 & 2u;
        goto DestroyPrize;
    }
    // +0x56 is cleared only when bit 1 of the new timer is set, which happens on two frames out of
    // every four: 7→6 clears it, but 6→5 does not.
    c.V0 = c.V1 & 2u;
    if (c.V0 == 0u)
    {
        goto Epilogue;
    }
    memory.WriteU16(c.S0 + 0x56u, (ushort)0);
    goto Epilogue;
// Picks a collect routine by index range: 0–1 hearts, 2–11 address 2149165564, 12 address
// 2149166064, 13 func_8019ACE4, 14–22 subweapons, 23 life vessel. Any other value falls through to
// DestroyPrize.
StateCollect:
    c.A0 = c.S1 & 65535u;
    c.V0 = c.A0 < 2u ? 1u : 0u;
    if (c.V0 == 0u)
    {
        c.V0 = c.A0 < 12u ? 1u : 0u;
    } else {
        c.V0 = c.A0 < 12u ? 1u : 0u;
        c.RA = 2149167364u;
        RBO7_CollectHeart(c, m); goto Epilogue;
    }
    if (c.V0 == 0u)
    {
        c.V0 = 12u;
    } else {
        c.V0 = 12u;
        c.RA = 2149167388u;
        Dispatcher.Call(c, m, 2149165564u); goto Epilogue;
    }
    if (c.A0 != c.V0)
    {
        c.V0 = c.A0 < 14u ? 1u : 0u;
    } else {
        c.V0 = c.A0 < 14u ? 1u : 0u;
        c.RA = 2149167412u;
        Dispatcher.Call(c, m, 2149166064u); goto Epilogue;
    }
    if (c.V0 == 0u)
    {
        c.V0 = c.A0 < 23u ? 1u : 0u;
    } else {
        c.V0 = c.A0 < 23u ? 1u : 0u;
        c.RA = 2149167436u;
        func_8019ACE4(c, m); goto Epilogue;
    }
    if (c.V0 == 0u)
    {
        c.V0 = 23u;
    } else {
        c.V0 = 23u;
        c.RA = 2149167460u;
        RBO7_CollectSubweapon(c, m); goto Epilogue;
    }
    if (c.A0 == c.V0)
    {
        c.RA = 2149167484u;
        RBO7_CollectLifeVessel(c, m); goto Epilogue;
    }
// Also reached when the blink timer expires; the routine at 2149159660 receives the entity in A0.
DestroyPrize:
    c.A0 = c.S0;
    c.RA = 2149167500u;
    Dispatcher.Call(c, m, 2149159660u); goto Epilogue;
// Sub-step +0x2E drives this handler: 0 allocates and sets up a record, 1 falls, 2 grows and
// fades. Any other value, including negative ones, returns at once.
StateSpecial:
    c.V1 = memory.ReadU16(c.S0 + 0x2Eu);
    c.V0 = 1u;
    if (c.V1 == c.V0)
    {
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
    } else {
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            if (c.V1 == 0u)
            {
                c.V0 = c.S1 - 14u;
                goto SpecialInit;
            }
            c.V0 = c.S1 - 14u;
            goto Epilogue;
        }
        c.V0 = 2u;
        if (c.V1 != c.V0)
        {
            goto Epilogue;
        }
        goto SpecialGrow;
// Clears +0x56 and applies the same 14–22 table match as StateInit, which sets +0x30 to 1.
SpecialInit:
        c.V0 = c.V0 < 9u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            memory.WriteU16(c.S0 + 0x56u, (ushort)0);
        } else {
            memory.WriteU16(c.S0 + 0x56u, (ushort)0);
            c.V0 = 2148073472u;
            c.V0 = memory.ReadU32(c.V0 + 31740u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU16(c.At + 3852u);
            if (c.S1 != c.V0)
            {
                c.A0 = 4u;
                goto SpecialAllocPrim;
            }
            c.A0 = 4u;
            c.S1 = 1u;
            memory.WriteU16(c.S0 + 0x30u, (ushort)c.S1);
        }
        c.A0 = 4u;
SpecialAllocPrim:
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 0x3848u);
        c.A1 = 1u;
        c.RA = 2149167652u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto Epilogue;
        }
        // Record i starts at 0x80086FEC + 52*i (((i*2+i)*4+i)*4). For example, i = 3 gives
        // 0x80087088.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = memory.ReadU32(c.S0 + 0x34u);
        c.V1 = 8388608u;
        // The record index is kept in +0x64 for the later sub-steps, and bit 23 of +0x34 stays set
        // until the grow phase clears it.
        memory.WriteU32(c.S0 + 0x64u, c.A0);
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.S0 + 0x34u, c.V0);
        c.V0 = 26u;
        memory.WriteU16(c.A1 + 26u, (ushort)c.V0);
        c.V0 = 368u;
        memory.WriteU16(c.A1 + 14u, (ushort)c.V0);
        c.V0 = 32u;
        memory.WriteU8(c.A1 + 49u, (byte)c.V0);
        memory.WriteU8(c.A1 + 37u, (byte)c.V0);
        memory.WriteU8(c.A1 + 48u, (byte)c.V0);
        memory.WriteU8(c.A1 + 24u, (byte)c.V0);
        // Four three-byte groups at record offsets 4, 16, 28 and 40 all start at 128; SpecialGrow
        // later fades the group at 40 and copies it to the rest.
        c.V0 = 128u;
        memory.WriteU8(c.A1 + 42u, (byte)c.V0);
        memory.WriteU8(c.A1 + 30u, (byte)c.V0);
        memory.WriteU8(c.A1 + 18u, (byte)c.V0);
        memory.WriteU8(c.A1 + 6u, (byte)c.V0);
        memory.WriteU8(c.A1 + 41u, (byte)c.V0);
        memory.WriteU8(c.A1 + 29u, (byte)c.V0);
        memory.WriteU8(c.A1 + 17u, (byte)c.V0);
        memory.WriteU8(c.A1 + 5u, (byte)c.V0);
        memory.WriteU8(c.A1 + 40u, (byte)c.V0);
        memory.WriteU8(c.A1 + 28u, (byte)c.V0);
        memory.WriteU8(c.A1 + 16u, (byte)c.V0);
        memory.WriteU8(c.A1 + 4u, (byte)c.V0);
        c.V0 = 8u;
        memory.WriteU8(c.A1 + 25u, (byte)0);
        memory.WriteU8(c.A1 + 13u, (byte)0);
        memory.WriteU8(c.A1 + 36u, (byte)0);
        memory.WriteU8(c.A1 + 12u, (byte)0);
        memory.WriteU16(c.A1 + 50u, (ushort)c.V0);
        // Record +38 takes +0x24 plus one, where +0x24 was derived from a global in StateInit.
        c.V0 = memory.ReadU16(c.S0 + 0x24u);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.A1 + 38u, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 0x2Eu);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0); goto Epilogue;
    }
    // Sub-step 1 falls like the nonzero-index StateFall path but without the upward probe. Landing
    // advances +0x2E instead of the main step.
    c.RA = 2149167876u;
    func_801996A0(c, m);
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.A0 = (uint)(short)memory.ReadU16(c.S0 + 0x2u);
    c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0x6u);
    c.V0 = 2147745792u;
    c.V0 = memory.ReadU32(c.V0 - 0x3844u);
    c.A1 = c.A1 + 7u;
    c.RA = 2149167912u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = memory.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 5u;
    if (c.V0 != 0u)
    {
        c.V0 = memory.ReadU32(c.S0 + 0xCu);
        if ((int)c.V0 > 0)
        {
            c.V0 = (ushort)memory.ReadU16(c.S0 + 0x6u);
            c.V1 = (ushort)memory.ReadU16(c.S0 + 0x2Eu);
            memory.WriteU32(c.S0 + 0x8u, 0u);
            memory.WriteU32(c.S0 + 0xCu, 0u);
            c.A0 = (ushort)memory.ReadU16(c.SP + 40u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 + c.A0;
            memory.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
            memory.WriteU16(c.S0 + 0x2Eu, (ushort)c.V1);
            goto SpecialCheckCollision;
        }
    }
    c.RA = 2149167996u;
    RBO7_FallEntity(c, m);
SpecialCheckCollision:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 4048u;
    c.A1 = 2u;
    c.RA = 2149168012u;
    RBO7_CheckFieldCollision(c, m);
    c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x8Au);
    memory.WriteU16(c.S0 + 0x56u, (ushort)0);
    // A nonzero +0x8A only counts down, leaving the record untouched for that frame.
    if (c.V0 == 0u)
    {
        c.V1 = c.V0;
    } else {
        c.V1 = c.V0;
        c.V0 = c.V1 - 1u;
        memory.WriteU16(c.S0 + 0x8Au, (ushort)c.V0); goto Epilogue;
    }
    // Once +0x8A is zero, the pairs (8,10), (20,22), (32,34) and (44,46) get the corners x-1/x+1
    // and y-1/y+1, and record +50 becomes 55.
    c.V1 = memory.ReadU32(c.S0 + 0x64u);
    c.A0 = 2148007936u;
    c.A0 = c.A0 + 28652u;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = memory.ReadU16(c.S0 + 0x2u);
    c.A1 = c.V0 + c.A0;
    c.V1 = c.V1 - 1u;
    memory.WriteU16(c.A1 + 32u, (ushort)c.V1);
    memory.WriteU16(c.A1 + 8u, (ushort)c.V1);
    c.V0 = memory.ReadU16(c.S0 + 0x2u);
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.A1 + 44u, (ushort)c.V0);
    memory.WriteU16(c.A1 + 20u, (ushort)c.V0);
    c.V0 = memory.ReadU16(c.S0 + 0x6u);
    c.V0 = c.V0 - 1u;
    memory.WriteU16(c.A1 + 22u, (ushort)c.V0);
    memory.WriteU16(c.A1 + 10u, (ushort)c.V0);
    c.V0 = memory.ReadU16(c.S0 + 0x6u);
    c.V1 = 55u;
    memory.WriteU16(c.A1 + 50u, (ushort)c.V1);
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.A1 + 46u, (ushort)c.V0);
    memory.WriteU16(c.A1 + 34u, (ushort)c.V0); goto Epilogue;
// Each frame raises +0x8A by one and uses it to resize the record's corner square around the
// entity.
SpecialGrow:
    c.A0 = c.S1;
    c.RA = 2149168168u;
    RBO7_PrizeDropFall2(c, m);
    c.V1 = memory.ReadU32(c.S0 + 0x64u);
    c.A0 = (ushort)memory.ReadU16(c.S0 + 0x8Au);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.A1 = c.V0 + c.V1;
    c.A0 = c.A0 + 1u;
    c.V1 = c.A0;
    c.V0 = c.A0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    // Counts 1–16 give a half-size equal to the count. From 17 the half-size becomes 32 minus the
    // count, so 17 gives 15 and 32 gives 0.
    c.V0 = (int)c.V0 < 17 ? 1u : 0u;
    if (c.V0 == 0u)
    {
        memory.WriteU16(c.S0 + 0x8Au, (ushort)c.V1);
    } else {
        memory.WriteU16(c.S0 + 0x8Au, (ushort)c.V1);
        c.A2 = c.V1;
        memory.WriteU16(c.S0 + 0x56u, (ushort)0);
        goto SpecialUpdatePrim;
    }
    // During shrinking, every colour group loses 8 per frame: 16 frames take the initial 128 down
    // to exactly 0.
    c.V1 = 32u;
    c.A2 = c.V1 - c.A0;
    c.V0 = memory.ReadU8(c.A1 + 40u);
    c.V1 = memory.ReadU8(c.A1 + 41u);
    c.A0 = memory.ReadU8(c.A1 + 42u);
    c.V0 = c.V0 - 8u;
    c.V1 = c.V1 - 8u;
    c.A0 = c.A0 - 8u;
    memory.WriteU8(c.A1 + 40u, (byte)c.V0);
    memory.WriteU8(c.A1 + 28u, (byte)c.V0);
    memory.WriteU8(c.A1 + 16u, (byte)c.V0);
    memory.WriteU8(c.A1 + 4u, (byte)c.V0);
    memory.WriteU8(c.A1 + 41u, (byte)c.V1);
    memory.WriteU8(c.A1 + 29u, (byte)c.V1);
    memory.WriteU8(c.A1 + 17u, (byte)c.V1);
    memory.WriteU8(c.A1 + 5u, (byte)c.V1);
    memory.WriteU8(c.A1 + 42u, (byte)c.A0);
    memory.WriteU8(c.A1 + 30u, (byte)c.A0);
    memory.WriteU8(c.A1 + 18u, (byte)c.A0);
    memory.WriteU8(c.A1 + 6u, (byte)c.A0);
SpecialUpdatePrim:
    c.V0 = memory.ReadU16(c.S0 + 0x2u);
    c.V0 = c.V0 - c.A2;
    memory.WriteU16(c.A1 + 32u, (ushort)c.V0);
    memory.WriteU16(c.A1 + 8u, (ushort)c.V0);
    c.V0 = memory.ReadU16(c.S0 + 0x2u);
    c.V0 = c.A2 + c.V0;
    memory.WriteU16(c.A1 + 44u, (ushort)c.V0);
    memory.WriteU16(c.A1 + 20u, (ushort)c.V0);
    c.V0 = memory.ReadU16(c.S0 + 0x6u);
    c.V0 = c.V0 - c.A2;
    memory.WriteU16(c.A1 + 22u, (ushort)c.V0);
    memory.WriteU16(c.A1 + 10u, (ushort)c.V0);
    c.V0 = memory.ReadU16(c.S0 + 0x6u);
    c.V0 = c.A2 + c.V0;
    memory.WriteU16(c.A1 + 46u, (ushort)c.V0);
    memory.WriteU16(c.A1 + 34u, (ushort)c.V0);
    c.V1 = (uint)(short)memory.ReadU16(c.S0 + 0x8Au);
    c.V0 = 32u;
    // At a count of 32, the record index goes to the pointer at 0x8003C7B4. Then the timer is set
    // to 208, the step to 3 and the sub-step to 0, and bit 23 of +0x34 is cleared.
    if (c.V1 == c.V0)
    {
        c.A0 = memory.ReadU32(c.S0 + 0x64u);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 0x384Cu);
        c.RA = 2149168448u;
        Dispatcher.Call(c, m, c.V0);
        // 0xFF7F0000 | 0xFFFF builds the mask 0xFF7FFFFF, which clears only bit 23.
        c.A0 = 4286513152u;
        c.A0 = c.A0 | 65535u;
        c.V1 = memory.ReadU32(c.S0 + 0x34u);
        c.V0 = 208u;
        memory.WriteU8(c.S0 + 0x80u, (byte)c.V0);
        c.V0 = 3u;
        memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        memory.WriteU16(c.S0 + 0x2Eu, (ushort)0);
        c.V1 = c.V1 & c.A0;
        memory.WriteU32(c.S0 + 0x34u, c.V1);
    }
}
// Restores RA, S1 and S0 from the slots the prologue used and releases the 88-byte frame.
Epilogue:
    c.RA = memory.ReadU32(c.SP + 80u);
    c.S1 = memory.ReadU32(c.SP + 76u);
    c.S0 = memory.ReadU32(c.SP + 72u);
    c.SP = c.SP + 88u; return;
// A nonzero word at 0x8003C9A0 sets +0x28 to 0x8019AD0C, +0x30 to 0 and +0x26 to 3, calls
// func_80199F2C with A0=0, reruns this method on the same entity, and leaves through
// RelicEpilogue.
RelicInit:
    c.V0 = 2147745792u;
    c.V0 = memory.ReadU32(c.V0 - 0x3660u);
    if (c.V0 == 0u)
    {
        c.A0 = 0u;
    } else {
        c.A0 = 0u;
        c.V0 = 2149187584u;
        c.V0 = c.V0 - 21236u;
        memory.WriteU32(c.S0 + 0x28u, c.V0);
        c.V0 = 3u;
        memory.WriteU16(c.S0 + 0x30u, (ushort)0);
        memory.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
        c.RA = 2149169104u;
        func_80199F2C(c, m);
        c.A0 = c.S0;
        c.RA = 2149169112u;
        RBO7_EntityPrizeDrop(c, m); goto RelicEpilogue;
    }
    // Otherwise the entity is initialised from 0x801803C0 and +0x7C is zeroed. The blink update
    // then does nothing while the step is below 2.
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 960u;
    c.RA = 2149169136u;
    RBO7_InitializeEntity(c, m);
    memory.WriteU16(c.S0 + 0x7Cu, (ushort)0); goto RelicUpdateBlink;
RelicCheckGround:
    c.A2 = c.SP + 16u;
    c.A0 = (uint)(short)memory.ReadU16(c.S0 + 0x2u);
    c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0x6u);
    c.V0 = 2147745792u;
    c.V0 = memory.ReadU32(c.V0 - 0x3844u);
    c.A3 = 0u;
    c.RA = 2149169176u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = memory.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 7u;
    // Touching any of the low three flag bits destroys the relic before a slot is taken.
    if (c.V0 != 0u)
    {
        c.S1 = 0u;
        goto RelicDestroy;
    }
    c.S1 = 0u;
    // Scans the 32 halfwords at 0x801A2CAC for the first zero. The index is sign-extended and
    // doubled, so slot 5 reads 0x801A2CB6, and Interrupts.Poll runs on every pass.
    c.S5 = 2149187584u;
    c.S5 = c.S5 + 11436u;
    c.V0 = c.S1 << 16;
    while (true)
    {
        Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V0 = c.V0 + c.S5;
        c.V0 = memory.ReadU16(c.V0);
        if (c.V0 == 0u)
        {
            c.V0 = c.S1 + 1u;
            goto RelicSlotFound;
        }
        c.V0 = c.S1 + 1u;
        c.S1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 32 ? 1u : 0u;
        if (c.V0 == 0u)
        {
            break;
        }
        c.V0 = c.S1 << 16;
    }
    c.V0 = c.S1 << 16;
RelicSlotFound:
    c.V0 = c.S1 << 16;
    // S4 is the free slot. A value of 32 means no free slot was found, and the entity is
    // destroyed.
    c.S4 = (uint)((int)c.V0 >> 16);
    c.V0 = (int)c.S4 < 32 ? 1u : 0u;
    if (c.V0 != 0u)
    {
        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x94u);
        if (c.V0 == 0u)
        {
            c.A0 = c.V0;
        } else {
            c.A0 = c.V0;
            c.A0 = c.A0 - 1u;
            c.A1 = c.A0 << 16;
            c.A1 = (uint)((int)c.A1 >> 19);
            c.A0 = c.A0 & 7u;
            c.V0 = 1u;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            c.V1 = memory.ReadU8(c.At - 0x4064u);
            c.V0 = c.V0 << (int)(c.A0 & 31u);
            c.V1 = c.V1 | c.V0;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            memory.WriteU8(c.At - 0x4064u, (byte)c.V1);
        }
        // Requests a record like SpecialAllocPrim. A result of -1 also leads to destruction.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 0x3848u);
        c.A1 = 1u;
        c.RA = 2149169368u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.S3 != c.V0)
        {
            c.V1 = 8388608u;
            goto RelicSetupPrim;
        }
        c.V1 = 8388608u;
    }
    c.A0 = c.S0;
    c.RA = 2149169396u;
    Dispatcher.Call(c, m, 2149159660u); goto RelicEpilogue;
// Keeps the record index in +0x64, sets bit 23 of +0x34, and writes 480 into the chosen slot so
// later scans skip it.
RelicSetupPrim:
    c.V0 = memory.ReadU32(c.S0 + 0x34u);
    memory.WriteU32(c.S0 + 0x64u, c.S3);
    c.V0 = c.V0 | c.V1;
    memory.WriteU32(c.S0 + 0x34u, c.V0);
    c.V0 = c.S4 << 1;
    c.V0 = c.V0 + c.S5;
    c.V1 = 480u;
    memory.WriteU16(c.V0, (ushort)c.V1);
    // S2 picks the data table. Values below 169 index 52-byte entries from the pointer at
    // 0x8003C830, using offsets 44/46. Higher values subtract 169 and index 32-byte entries from
    // 0x8003C834, using offsets 24/26; for example, S2 = 170 reads entry 1 at byte 32.
    c.V1 = c.S2 & 65535u;
    c.V0 = c.V1 < 169u ? 1u : 0u;
    if (c.V0 == 0u)
    {
        // +0x8C remembers the slot on both paths so RelicClearSlot can find it later.
        memory.WriteU16(c.S0 + 0x8Cu, (ushort)c.S1);
    } else {
        memory.WriteU16(c.S0 + 0x8Cu, (ushort)c.S1);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V1 = 2147745792u;
        c.V1 = memory.ReadU32(c.V1 - 0x37D0u);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.A0 = memory.ReadU16(c.V0 + 44u);
        c.A1 = memory.ReadU16(c.V0 + 46u);
        goto RelicLoadIcon;
    }
    c.S2 = c.S2 - 169u;
    c.V0 = c.S2 & 65535u;
    c.V1 = 2147745792u;
    c.V1 = memory.ReadU32(c.V1 - 0x37CCu);
    c.V0 = c.V0 << 5;
    c.V0 = c.V0 + c.V1;
    c.A0 = memory.ReadU16(c.V0 + 24u);
    c.A1 = memory.ReadU16(c.V0 + 26u);
RelicLoadIcon:
    c.V0 = 2147745792u;
    c.V0 = memory.ReadU32(c.V0 - 0x37D4u);
    c.A2 = c.S4;
    c.RA = 2149169552u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.S3 << 1;
    c.V0 = c.V0 + c.S3;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.S3;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.A3 = c.V0 + c.V1;
    c.V1 = c.S1;
    // The slot selects a 16-step cell: column (slot&7)*16 and row 128+(slot>>3)*16, written with
    // +1 and +15 offsets. For example, slot 13 gives 0x51/0x5F and 145/159.
    c.A0 = c.V1 & 7u;
    c.A0 = c.A0 << 4;
    c.A1 = c.A0 | 1u;
    c.A0 = c.A0 | 15u;
    c.V1 = c.V1 & 24u;
    c.V1 = c.V1 << 1;
    c.A2 = c.V1 | 129u;
    c.V1 = c.V1 | 143u;
    c.V0 = 26u;
    memory.WriteU16(c.A3 + 26u, (ushort)c.V0);
    c.V0 = c.S1 + 464u;
    memory.WriteU8(c.A3 + 49u, (byte)c.V1);
    memory.WriteU8(c.A3 + 37u, (byte)c.V1);
    c.V1 = 128u;
    memory.WriteU16(c.A3 + 14u, (ushort)c.V0);
    c.V0 = 6u;
    memory.WriteU8(c.A3 + 36u, (byte)c.A1);
    memory.WriteU8(c.A3 + 12u, (byte)c.A1);
    memory.WriteU8(c.A3 + 48u, (byte)c.A0);
    memory.WriteU8(c.A3 + 24u, (byte)c.A0);
    memory.WriteU8(c.A3 + 25u, (byte)c.A2);
    memory.WriteU8(c.A3 + 13u, (byte)c.A2);
    // Record +38 and +0x7C both become 128, and +50 becomes 6. The step then advances through
    // RelicNextStep using the value read just before.
    memory.WriteU16(c.A3 + 38u, (ushort)c.V1);
    memory.WriteU16(c.A3 + 50u, (ushort)c.V0);
    c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
    memory.WriteU16(c.S0 + 0x7Cu, (ushort)c.V1);
    goto RelicNextStep;
// Mirrors the nonzero-index StateFall path, including the 240 landing timer, but always ends in
// the blink update.
RelicFall:
    c.V0 = memory.ReadU32(c.S0 + 0xCu);
    if ((int)c.V0 >= 0)
    {
        c.A2 = c.SP + 16u;
    } else {
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(short)memory.ReadU16(c.S0 + 0x2u);
        c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0x6u);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 0x3844u);
        c.A1 = c.A1 - 7u;
        c.RA = 2149169744u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u)
        {
            memory.WriteU32(c.S0 + 0xCu, 0u);
        }
    }
    c.RA = 2149169776u;
    func_801996A0(c, m);
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.A0 = (uint)(short)memory.ReadU16(c.S0 + 0x2u);
    c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0x6u);
    c.V0 = 2147745792u;
    c.V0 = memory.ReadU32(c.V0 - 0x3844u);
    c.A1 = c.A1 + 7u;
    c.RA = 2149169812u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = memory.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 5u;
    if (c.V0 != 0u)
    {
        c.V0 = memory.ReadU32(c.S0 + 0xCu);
        if ((int)c.V0 <= 0)
        {
            c.V0 = 240u;
        } else {
            c.V0 = 240u;
            memory.WriteU32(c.S0 + 0x8u, 0u);
            memory.WriteU32(c.S0 + 0xCu, 0u);
            c.A0 = (ushort)memory.ReadU16(c.SP + 40u);
            c.V1 = (ushort)memory.ReadU16(c.S0 + 0x2Cu);
            memory.WriteU8(c.S0 + 0x80u, (byte)c.V0);
            c.V0 = (ushort)memory.ReadU16(c.S0 + 0x6u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 + c.A0;
            memory.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
            memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
            goto RelicCheckCollision;
        }
    }
    c.RA = 2149169900u;
    RBO7_FallEntity(c, m);
RelicCheckCollision:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 4048u;
    c.A1 = 2u;
    c.RA = 2149169916u;
    RBO7_CheckFieldCollision(c, m); goto RelicUpdateBlink;
// PrizeDropFall2 always gets 1 here. While bit 15 of +0x30 is set, the countdown pauses and 16 is
// written into the slot recorded at +0x8C.
RelicWait:
    c.A0 = 1u;
    c.RA = 2149169932u;
    RBO7_PrizeDropFall2(c, m);
    c.V0 = memory.ReadU16(c.S0 + 0x30u);
    c.V0 = c.V0 & 32768u;
    if (c.V0 != 0u)
    {
        c.V1 = 16u;
        goto RelicClearSlot;
    }
    c.V1 = 16u;
    c.V0 = memory.ReadU8(c.S0 + 0x80u);
    c.V0 = c.V0 - 1u;
    memory.WriteU8(c.S0 + 0x80u, (byte)c.V0);
    c.V0 = c.V0 & 255u;
    if (c.V0 != 0u)
    {
        c.V1 = 80u;
        goto RelicUpdateBlink;
    }
    // An expired timer reloads with 80 and advances the step.
    c.V1 = 80u;
    c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
    memory.WriteU8(c.S0 + 0x80u, (byte)c.V1);
RelicNextStep:
    c.V0 = c.V0 + 1u;
    memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
    goto RelicUpdateBlink;
RelicClearSlot:
    c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x8Cu);
    c.V0 = c.V0 << 1;
    c.At = 2149187584u;
    c.At = c.At + c.V0;
    memory.WriteU16(c.At + 11436u, (ushort)c.V1); goto RelicUpdateBlink;
// Counts +0x80 down and destroys the relic at zero. Otherwise record +50 alternates between 8 and
// 2 with bit 1 of the timer.
RelicBlink:
    c.A0 = 1u;
    c.RA = 2149170040u;
    RBO7_PrizeDropFall2(c, m);
    c.V0 = memory.ReadU8(c.S0 + 0x80u);
    c.A0 = c.V0 + 255u;
    c.V0 = c.A0;
    memory.WriteU8(c.S0 + 0x80u, (byte)c.V0);
    c.V0 = c.V0 & 255u;
    if (c.V0 == 0u)
    {
        goto RelicDestroy;
    }
    c.V1 = memory.ReadU32(c.S0 + 0x64u);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.A3 = c.V0 + c.V1;
    c.V0 = c.A0 & 2u;
    if (c.V0 == 0u)
    {
        c.V0 = 8u;
    } else {
        c.V0 = 8u;
        memory.WriteU16(c.A3 + 50u, (ushort)c.V0);
        goto RelicUpdateBlink;
    }
    c.V0 = 2u;
    memory.WriteU16(c.A3 + 50u, (ushort)c.V0); goto RelicUpdateBlink;
RelicCollect:
    c.S1 = 2148073472u;
    c.S1 = c.S1 + 29712u;
    c.V0 = memory.ReadU32(c.S1);
    if (c.V0 != 0u)
    {
        c.A0 = 2148073472u;
        c.A0 = memory.ReadU32(c.A0 + 29716u);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 0x384Cu);
        c.RA = 2149170196u;
        Dispatcher.Call(c, m, c.V0);
        memory.WriteU32(c.S1, 0u);
    }
    c.V0 = 2147745792u;
    // Calls the pointer at 0x8003C7DC with 1660 before the name lookup.
    c.V0 = memory.ReadU32(c.V0 - 0x3824u);
    c.A0 = 1660u;
    c.RA = 2149170220u;
    Dispatcher.Call(c, m, c.V0);
    // Uses the same two-table split as RelicSetupPrim, passing 0 or 2 in A1 to tell the call which
    // table was used.
    c.A0 = c.S2 & 65535u;
    c.V0 = c.A0 < 169u ? 1u : 0u;
    if (c.V0 == 0u)
    {
        c.V0 = c.A0 << 1;
    } else {
        c.V0 = c.A0 << 1;
        c.A1 = 0u;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V1 = 2147745792u;
        c.V1 = memory.ReadU32(c.V1 - 0x37D0u);
        c.V0 = c.V0 << 2;
        goto RelicShowName;
    }
    c.S2 = c.S2 - 169u;
    c.A0 = c.S2 & 65535u;
    c.A1 = 2u;
    c.V1 = 2147745792u;
    c.V1 = memory.ReadU32(c.V1 - 0x37CCu);
    c.V0 = c.A0 << 5;
RelicShowName:
    c.V0 = c.V0 + c.V1;
    c.V1 = 2147745792u;
    c.V1 = memory.ReadU32(c.V1 - 0x37B4u);
    c.S1 = memory.ReadU32(c.V0);
    c.RA = 2149170316u;
    Dispatcher.Call(c, m, c.V1);
    c.A0 = c.S1;
    c.A1 = 1u;
    c.RA = 2149170328u;
    RBO7_BottomCornerText(c, m);
// Destruction falls through into the blink update, so BlinkItem still runs this frame.
RelicDestroy:
    c.A0 = c.S0;
    c.RA = 2149170336u;
    Dispatcher.Call(c, m, 2149159660u);
RelicUpdateBlink:
    c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
    c.V0 = c.V0 < 2u ? 1u : 0u;
    if (c.V0 == 0u)
    {
        c.V0 = memory.ReadU16(c.S0 + 0x7Cu);
        if (c.V0 != 0u)
        {
            c.V0 = memory.ReadU16(c.S0 + 0x7Cu);
            c.V0 = c.V0 - 1u;
            memory.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
        }
        c.A1 = memory.ReadU16(c.S0 + 0x7Cu);
        c.A0 = c.S0;
        c.RA = 2149170400u;
        RBO7_BlinkItem(c, m);
    }
RelicEpilogue:
    c.RA = memory.ReadU32(c.SP + 88u);
    c.S5 = memory.ReadU32(c.SP + 84u);
    c.S4 = memory.ReadU32(c.SP + 80u);
    c.S3 = memory.ReadU32(c.SP + 76u);
    c.S2 = memory.ReadU32(c.SP + 72u);
    c.S1 = memory.ReadU32(c.SP + 68u);
    c.S0 = memory.ReadU32(c.SP + 64u);
    c.SP = c.SP + 96u; return;
    }

}
