-- A power, a switch and a resistor in a loop of wires; prints what changes, then closes the switch.
local engine = newComponent("CircuitEngine")

local power = engine:CreateCircuitComponent(1)
local switch = engine:CreateCircuitComponent(2)
local resistor = engine:CreateCircuitComponent(0)
local wires = {}
for i = 1, 3 do wires[i] = engine:CreateCircuitComponent(17) end

-- power + -> wire 1 -> switch -> wire 2 -> resistor -> wire 3 -> power -
engine:AddLink(power, "0", wires[1], "0")
engine:AddLink(wires[1], "1", switch, "0")
engine:AddLink(switch, "1", wires[2], "0")
engine:AddLink(wires[2], "1", resistor, "0")
engine:AddLink(resistor, "1", wires[3], "0")
engine:AddLink(wires[3], "1", power, "1")
print("power linked to wire: " .. tostring(engine:IsLink(wires[1], "0", power, "0")))

local powerAction = newComponent("PowerAction")
powerAction:BindComponent(power)
powerAction.Voltage = 6
powerAction:BindAttrChangeFunction(function(self, json) print("power changed: " .. json) end)

local resistorAction = newComponent("ResistorAction")
resistorAction:BindComponent(resistor)
resistorAction:Set("Resistance", 20)
resistorAction:BindAttrChangeFunction(function(self, json)
    print("resistor changed: " .. json)
    print("resistor current: " .. resistorAction.Current .. " A")
end)

local set = newComponent("CiruiteElementSet")
set:InitType("SwitchAction")
set:AddComponent("SwitchAction", switch)
set:BindAttrChangeFunction(switch, function(self, id, json) print(id .. " changed: " .. json) end)
set:Set(switch, "isOpen", false)
print("switch open: " .. tostring(set:Get(switch, "isOpen")))
