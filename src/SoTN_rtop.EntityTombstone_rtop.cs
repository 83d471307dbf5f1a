using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rtop {
  /// <summary>
  /// Per-call handler for the entity at A0, kept in S0. Bit 0x100 of the word at +0x34 is checked
  /// before the step at +0x2C. Otherwise steps 0 to 3 are handled, and higher steps do nothing
  /// here.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static void EntityTombstone_rtop(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    // The frame is 40 bytes, with S0, S1 and RA saved at SP+24, 28 and 32.
    c.SP = (uint)(unchecked((int)c.SP) - 40);
    
    // sw              $s0, 0x0018($sp)
    mem.WriteU32((uint)((int)c.SP + 24), c.S0);
    
    // or              $s0, $zero, $a0
    c.S0 = c.A0;
    
    // sw              $ra, 0x0020($sp)
    mem.WriteU32((uint)((int)c.SP + 32), c.RA);
    
    // sw              $s1, 0x001c($sp)
    mem.WriteU32((uint)((int)c.SP + 28), c.S1);
    
    // lw              $v0, 0x0034($s0)
    c.V0 = mem.ReadU32((uint)((int)c.S0 + 52));
    
    // andi            $v0, $v0, 0x100
    c.V0 = c.V0 & 256;
    
    if (c.V0 != 0) {
      // addiu           $v0, $zero, 1
      c.V0 = 1;
      
      // lui             $a0, 0x8008
      c.A0 = 2148007936;
      
      // addiu           $a0, $a0, -0x27a8
      c.A0 = (uint)((int)c.A0 + -10152);
      
      // addiu           $a1, $a0, 0x1780
      c.A1 = (uint)((int)c.A0 + 6016);
      
      // jal             AllocEntity
      c.RA = 2149242292;
      // Allocates from the range 0x8007D858 to 0x8007EFD8 (start + 0x1780).
      AllocEntity_rtop(c, m);
      
      // or              $s1, $zero, $v0
      c.S1 = c.V0;
      
      // A zero result skips the follow-up object, but this entity is still destroyed below.
      if (c.S1 == 0) {
        // addiu           $a0, $zero, 2
        c.A0 = 2;
      } else {
        // addiu           $a0, $zero, 2
        c.A0 = 2;
        
        // or              $a1, $zero, $s0
        c.A1 = c.S0;
        
        // or              $a2, $zero, $s1
        c.A2 = c.S1;
        
        // jal             CreateEntityFromEntity
        c.RA = 2149242316;
        // Called with A0 = 2, this entity and the new one. The new entity's +0x30 is then set to
        // 2.
        CreateEntityFromEntity_rtop(c, m);
      
        // addiu           $v0, $zero, 2
        c.V0 = 2;
        
        // sh              $v0, 0x30($s1)
        mem.WriteU16((uint)((int)c.S1 + 48), (ushort)c.V0);
      }
      
      // or              $a0, $zero, $s0
      c.A0 = c.S0;
      
      // jal             DestroyEntity
      c.RA = 2149242332;
      // Reached whether or not the allocation succeeded.
      DestroyEntity_rtop(c, m);
    } else {
      // addiu           $v0, $zero, 1
      c.V0 = 1;
      
      // lhu             $v1, 0x002c($s0)
      c.V1 = mem.ReadU16((uint)((int)c.S0 + 44));
      
      // Step 1: moves to step 2 once bit 0 of the UnkCollisionFunc3 result is set. Until then it
      // is checked on every call.
      if (c.V1 == c.V0) {
        // sltiu           $v0, $v1, 2
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        
        // lui             $a0, 0x8018
        c.A0 = 2149056512;
        
        // addiu           $a0, $a0, 0x144c
        c.A0 = (uint)((int)c.A0 + 5196);
        
        // jal             UnkCollisionFunc3
        c.RA = 2149242472;
        UnkCollisionFunc3_rtop(c, m);
        
        // andi            $v0, $v0, 1
        c.V0 = c.V0 & 1;
        
        if (c.V0 != 0) {
          // lhu             $v0, 0x002c($s0)
          c.V0 = mem.ReadU16((uint)((int)c.S0 + 44));
          
          // addiu           $v0, $v0, 1
          c.V0 = (uint)((int)c.V0 + 1);
          
          // sh              $v0, 0x002c($s0)
          mem.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V0);
        }
      } else {
        // sltiu           $v0, $v1, 2
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        
        // Only step 0 reaches this branch, because step 1 was taken above, so the inner test is
        // always true.
        if (c.V0 != 0) {
          if (c.V1 == 0) {
            // lui             $a0, 0x8018
            c.A0 = 2149056512;
            
            // addiu           $a0, $a0, 0x05cc
            c.A0 = (uint)((int)c.A0 + 1484);
            
            // jal             InitializeEntity
            c.RA = 2149242424;
            // Step 0 writes -6 (0xFFFA) to +0x12 and 21 to +0x56, and sets bit 2 of byte +0x19.
            // The step itself is not changed here.
            InitializeEntity_rtop(c, m);
            
            // addiu           $v0, $zero, -6
            c.V0 = 4294967290u;
            
            // sh              $v0, 0x12($s0)
            mem.WriteU16((uint)((int)c.S0 + 18), (ushort)c.V0);
            
            // lbu             $v0, 0x19($s0)
            c.V0 = mem.ReadU8((uint)((int)c.S0 + 25));
            
            // addiu           $v1, $zero, 0x15
            c.V1 = 21;
            
            // sh              $v1, 0x56($s0)
            mem.WriteU16((uint)((int)c.S0 + 86), (ushort)c.V1);
            
            // ori             $v0, $v0, 4
            c.V0 = c.V0 | 4;
            
            // sb              $v0, 0x19($s0)
            mem.WriteU8((uint)((int)c.S0 + 25), (byte)c.V0);
          }
        } else {
          // addiu           $v0, $zero, 2
          c.V0 = 2;
          
          // Step 2: the signed timer at +0x80 counts down. At zero, the player distance is checked
          // on every call until it is under 64.
          if (c.V1 == c.V0) {
            // addiu           $v0, $zero, 3
            c.V0 = 3;
            
            // lh              $v0, 0x0080($s0)
            c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.S0 + 128));
            
            if (c.V0 == 0) {
              // or              $v1, $zero, $v0
              c.V1 = c.V0;
              
              // jal             GetDistanceToPlayerX
              c.RA = 2149242540;
              GetDistanceToPlayerX_rtop(c, m);
              
              // sltiu           $v0, $v0, 0x40
              c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
              
              // In range: +0x14 = 1 - (random & 1), the timer becomes 24, +0x1E becomes 4032,
              // sound 1743 plays, then step 3.
              if (c.V0 != 0) {
                // jal             GetDecimalRandomNumber
                c.RA = 2149242560;
                Dispatcher.Call(c, m, 2149211260);
                
                // addiu           $a0, $zero, 0x6cf
                c.A0 = 1743;
                
                // andi            $v0, $v0, 1
                c.V0 = c.V0 & 1;
                
                // xori            $v0, $v0, 1
                c.V0 = c.V0 ^ 1;
                
                // sh              $v0, 0x14($s0)
                mem.WriteU16((uint)((int)c.S0 + 20), (ushort)c.V0);
                
                // addiu           $v0, $zero, 0x18
                c.V0 = 24;
                
                // sh              $v0, 0x0080($s0)
                mem.WriteU16((uint)((int)c.S0 + 128), (ushort)c.V0);
                
                // addiu           $v0, $zero, 0xfc0
                c.V0 = 4032;
                
                // sh              $v0, 0x1e($s0)
                mem.WriteU16((uint)((int)c.S0 + 30), (ushort)c.V0);
                
                // jal             PlaySfxPositional
                c.RA = 2149242596;
                PlaySfxPositional_rtop(c, m);
                
                // addiu           $a0, $zero, 3
                c.A0 = 3;
                
                // jal             SetStep
                c.RA = 2149242604;
                SetStep_rtop(c, m);
              }
            } else {
              // or              $v1, $zero, $v0
              c.V1 = c.V0;
              
              // addiu           $v0, $v1, -1
              c.V0 = (uint)((int)c.V1 + -1);
              
              // sh              $v0, 0x0080($s0)
              mem.WriteU16((uint)((int)c.S0 + 128), (ushort)c.V0);
            }
          } else {
            // addiu           $v0, $zero, 3
            c.V0 = 3;
            
            // Step 3. With substep +0x2E at 0, +0x1E wobbles until the timer runs out, then a
            // launch follows. With a non-zero substep, it waits for a landing.
            if (c.V1 == c.V0) {
              // lhu             $v0, 0x002e($s0)
              c.V0 = mem.ReadU16((uint)((int)c.S0 + 46));
              
              if (c.V0 != 0) {
                // lui             $v1, 1
                c.V1 = 65536;
                
                // lw              $v0, 0x000c($s0)
                c.V0 = mem.ReadU32((uint)((int)c.S0 + 12));
                
                // ori             $v1, $v1, 0xffff
                c.V1 = c.V1 | 65535;
                
                // Absolute value of the word at +0x0C. 0x80000000 stays negative, so it selects
                // 23.
                if ((int)c.V0 < 0) {
                  // subu            $v0, $zero, $v0
                  c.V0 = 0u - c.V0;
                }
                
                // slt             $v1, $v1, $v0
                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                
                // A magnitude above 0x1FFFF writes 22 to +0x56, otherwise 23. The launch sets
                // -0x40000, so 22 comes first.
                if (c.V1 != 0) {
                  // addiu           $v0, $zero, 0x16
                  c.V0 = 22;
                } else {
                  // addiu           $v0, $zero, 0x16
                  c.V0 = 22;
                  
                  // addiu           $v0, $zero, 0x17
                  c.V0 = 23;
                }
                
                // lui             $a0, 0x8018
                c.A0 = 2149056512;
                
                // addiu           $a0, $a0, 0x144c
                c.A0 = (uint)((int)c.A0 + 5196);
                
                // sh              $v0, 0x56($s0)
                mem.WriteU16((uint)((int)c.S0 + 86), (ushort)c.V0);
                
                // jal             UnkCollisionFunc3
                c.RA = 2149242804;
                UnkCollisionFunc3_rtop(c, m);
                
                // andi            $v0, $v0, 1
                c.V0 = c.V0 & 1;
                
                // On landing: sound 1627, +0x56 = 21, timer 128, +0x1E = 0, and the step drops
                // back to 2. The next hop then waits 128 calls plus the range check.
                if (c.V0 != 0) {
                  // addiu           $a0, $zero, 0x65b
                  c.A0 = 1627;
                  
                  // jal             PlaySfxPositional
                  c.RA = 2149242824;
                  PlaySfxPositional_rtop(c, m);
                  
                  // lhu             $v1, 0x002c($s0)
                  c.V1 = mem.ReadU16((uint)((int)c.S0 + 44));
                  
                  // addiu           $v0, $zero, 0x15
                  c.V0 = 21;
                  
                  // sh              $v0, 0x56($s0)
                  mem.WriteU16((uint)((int)c.S0 + 86), (ushort)c.V0);
                  
                  // addiu           $v0, $zero, 0x80
                  c.V0 = 128;
                  
                  // sh              $v0, 0x80($s0)
                  mem.WriteU16((uint)((int)c.S0 + 128), (ushort)c.V0);
                  
                  // sh              $zero, 0x1e($s0)
                  mem.WriteU16((uint)((int)c.S0 + 30), 0);
                  
                  // addiu           $v1, $v1, -1
                  c.V1 = (uint)((int)c.V1 + -1);
                  
                  // sh              $v1, 0x002c($s0)
                  mem.WriteU16((uint)((int)c.S0 + 44), (ushort)c.V1);
                }
              } else {
                // lui             $v1, 1
                c.V1 = 65536;
                
                // lhu             $v0, 0x0080($s0)
                c.V0 = mem.ReadU16((uint)((int)c.S0 + 128));
                
                // addiu           $v1, $v0, -1
                c.V1 = (uint)((int)c.V0 + -1);
                
                // sll             $v0, $v1, 0x10
                c.V0 = c.V1 << 16;
                
                // The timer is tested as 16 bits. +0x1E gains 32 while bit 2 of the timer is set
                // and loses 32 while it is clear. Example: from 24, ticks 23 down to 1 give 12
                // rises and 11 drops, a net +32 (4032 to 4064).
                if (c.V0 != 0) {
                  // sh              $v1, 0x0080($s0)
                  mem.WriteU16((uint)((int)c.S0 + 128), (ushort)c.V1);
                  
                  // andi            $v0, $v1, 4
                  c.V0 = c.V1 & 4;
                  
                  if (c.V0 != 0) {
                    // lhu             $v0, 0x001e($s0)
                    c.V0 = mem.ReadU16((uint)((int)c.S0 + 30));
                    
                    // addiu           $v0, $v0, 0x20
                    c.V0 = (uint)((int)c.V0 + 32);
                    
                    // sh              $v0, 0x001e($s0)
                    mem.WriteU16((uint)((int)c.S0 + 30), (ushort)c.V0);
                  } else {
                    // lhu             $v0, 0x001e($s0)
                    c.V0 = mem.ReadU16((uint)((int)c.S0 + 30));
                    
                    // addiu           $v0, $v0, -0x20
                    c.V0 = (uint)((int)c.V0 + -32);
                    
                    // sh              $v0, 0x001e($s0)
                    mem.WriteU16((uint)((int)c.S0 + 30), (ushort)c.V0);
                  }
                } else {
                  // sh              $v1, 0x0080($s0)
                  mem.WriteU16((uint)((int)c.S0 + 128), (ushort)c.V1);
                  
                  // lhu             $v0, 0x0014($s0)
                  c.V0 = mem.ReadU16((uint)((int)c.S0 + 20));
                  
                  // The timer has reached 0. +8 gets 0x20000 when +0x14 is non-zero, else
                  // -0x20000. +0x0C gets -0x40000 and the substep goes up by one.
                  if (c.V0 != 0) {
                    // lui             $v0, 2
                    c.V0 = 131072;
                  } else {
                    // lui             $v0, 2
                    c.V0 = 131072;
                    
                    // lui             $v0, 0xfffe
                    c.V0 = 4294836224;
                  }
                
                  // sw              $v0, 8($s0)
                  mem.WriteU32((uint)((int)c.S0 + 8), c.V0);
                  
                  // lhu             $v0, 0x002e($s0)
                  c.V0 = mem.ReadU16((uint)((int)c.S0 + 46));
                  
                  // lui             $v1, 0xfffc
                  c.V1 = 4294705152;
                  
                  // sw              $v1, 0xc($s0)
                  mem.WriteU32((uint)((int)c.S0 + 12), c.V1);
                  
                  // addiu           $v0, $v0, 1
                  c.V0 = (uint)((int)c.V0 + 1);
                  
                  // sh              $v0, 0x002e($s0)
                  mem.WriteU16((uint)((int)c.S0 + 46), (ushort)c.V0);
                }
              }
            }
          }
        }
      }
    }
  
    // lw              $ra, 0x0020($sp)
    c.RA = mem.ReadU32((uint)((int)c.SP + 32));
    
    // lw              $s1, 0x001c($sp)
    c.S1 = mem.ReadU32((uint)((int)c.SP + 28));
    
    // lw              $s0, 0x0018($sp)
    c.S0 = mem.ReadU32((uint)((int)c.SP + 24));
    
    // jr              $ra
    // addiu           $sp, $sp, 0x28
    c.SP = (uint)((int)c.SP + 40);
    
    return;
  }
}
